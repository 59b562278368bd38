/*
 * Builds the page's visual tree in code. A 50-unit header grid holds a search entry and two image
 * buttons. Below it, two list layouts share row 1, and only the first is visible at start.
 */
namespace jalraren.Views {
    using System;
    using System.Reflection;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using jalraren.Resources;
    
    
    public partial class LiveScoresPage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// When a resource loader or XAML file provider can supply this page, loading is handed to
        /// runtime parsing. Otherwise each element is created directly, names are registered and
        /// fields assigned, then properties, templates and events are wired up.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery() {
                    AssemblyName = typeof(LiveScoresPage).GetTypeInfo().Assembly.GetName(),
                    ResourcePath = "Views/LiveScoresPage.xaml",
                    Instance = this,
                })) {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null)) {
                if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)) {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            string __resourceKeyTmp;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__resourceKeyTmp = global::jalraren.Resources.AppResources.KAPAT, new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 5, 22);
            global::Xamarin.Forms.ToolbarItem liveClose;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(liveClose = new global::Xamarin.Forms.ToolbarItem(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 5, 10);
            global::Xamarin.Forms.Color __color = new global::Xamarin.Forms.Color(0.129411771893501D, 0.588235318660736D, 0.952941179275513D, 1D);
            global::Xamarin.Forms.Color __color1 = new global::Xamarin.Forms.Color(0.219607844948769D, 0.403921574354172D, 0.83921569585800171D, 1D);
            global::Xamarin.Forms.Color __color2 = new global::Xamarin.Forms.Color(0.600000023841858D, 0.600000023841858D, 0.600000023841858D, 1D);
            global::Xamarin.Forms.ResourceDictionary __resourceDictionary2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__resourceDictionary2 = new global::Xamarin.Forms.ResourceDictionary(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 8, 10);
            global::Xamarin.Forms.RowDefinition __rowDefinition;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__rowDefinition = new global::Xamarin.Forms.RowDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 16, 14);
            global::Xamarin.Forms.RowDefinition __rowDefinition1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__rowDefinition1 = new global::Xamarin.Forms.RowDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 17, 14);
            global::Xamarin.Forms.RowDefinition __rowDefinition2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__rowDefinition2 = new global::Xamarin.Forms.RowDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 23, 22);
            global::Xamarin.Forms.ColumnDefinition __columnDefinition;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__columnDefinition = new global::Xamarin.Forms.ColumnDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 26, 22);
            global::Xamarin.Forms.ColumnDefinition __columnDefinition1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__columnDefinition1 = new global::Xamarin.Forms.ColumnDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 27, 22);
            global::Xamarin.Forms.ColumnDefinition __columnDefinition2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__columnDefinition2 = new global::Xamarin.Forms.ColumnDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 29, 22);
            global::Xamarin.Forms.ColumnDefinition __columnDefinition3;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__columnDefinition3 = new global::Xamarin.Forms.ColumnDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 30, 22);
            global::Xamarin.Forms.ColumnDefinition __columnDefinition4;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__columnDefinition4 = new global::Xamarin.Forms.ColumnDefinition(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 33, 22);
            string __resourceKeyTmp1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__resourceKeyTmp1 = global::jalraren.Resources.AppResources.MAC_ADI, new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 38, 28);
            global::Xamarin.Forms.Entry __entry;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__entry = new global::Xamarin.Forms.Entry(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 38, 22);
            global::Xamarin.Forms.Frame __frame;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__frame = new global::Xamarin.Forms.Frame(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 36, 18);
            global::Xamarin.Forms.ImageButton __imageButton;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__imageButton = new global::Xamarin.Forms.ImageButton(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 42, 22);
            global::Xamarin.Forms.Frame __frame1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__frame1 = new global::Xamarin.Forms.Frame(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 40, 18);
            global::Xamarin.Forms.ImageButton __imageButton1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__imageButton1 = new global::Xamarin.Forms.ImageButton(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 48, 22);
            global::Xamarin.Forms.Frame __frame2;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__frame2 = new global::Xamarin.Forms.Frame(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 46, 18);
            global::Xamarin.Forms.Grid __grid1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__grid1 = new global::Xamarin.Forms.Grid(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 21, 14);
            global::Xamarin.Forms.StackLayout __stackLayout;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__stackLayout = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 20, 10);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 61, 31);
            global::Xamarin.Forms.DataTemplate fGroupHeaderTemplate;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(fGroupHeaderTemplate = new global::Xamarin.Forms.DataTemplate(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 64, 22);
            global::Xamarin.Forms.DataTemplate fItemTemplate;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(fItemTemplate = new global::Xamarin.Forms.DataTemplate(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 91, 22);
            global::Xamarin.Forms.ListView dailyFList;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dailyFList = new global::Xamarin.Forms.ListView(global::Xamarin.Forms.ListViewCachingStrategy.RecycleElement), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 56, 14);
            global::Xamarin.Forms.Image imgnoFMatch;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imgnoFMatch = new global::Xamarin.Forms.Image(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 174, 22);
            global::Xamarin.Forms.StackLayout stcLiveNoFMatch;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stcLiveNoFMatch = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 173, 18);
            jalraren.AdsImage fcenterbanner;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(fcenterbanner = new jalraren.AdsImage(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 187, 18);
            global::Xamarin.Forms.StackLayout FAds;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(FAds = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 178, 14);
            global::Xamarin.Forms.StackLayout flayout;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(flayout = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 55, 10);
            global::Xamarin.Forms.Xaml.BindingExtension __BindingExtension1;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 195, 31);
            global::Xamarin.Forms.DataTemplate bGroupHeaderTemplate;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bGroupHeaderTemplate = new global::Xamarin.Forms.DataTemplate(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 198, 22);
            global::Xamarin.Forms.DataTemplate bItemTemplate;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bItemTemplate = new global::Xamarin.Forms.DataTemplate(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 226, 22);
            global::Xamarin.Forms.ListView dailyBList;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(dailyBList = new global::Xamarin.Forms.ListView(global::Xamarin.Forms.ListViewCachingStrategy.RecycleElement), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 191, 14);
            global::Xamarin.Forms.Image imgnoBMatch;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(imgnoBMatch = new global::Xamarin.Forms.Image(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 310, 18);
            global::Xamarin.Forms.StackLayout stcLiveNoBMatch;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stcLiveNoBMatch = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 309, 14);
            jalraren.AdsImage bcenterbanner;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bcenterbanner = new jalraren.AdsImage(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 321, 15);
            global::Xamarin.Forms.StackLayout BAds;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BAds = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 312, 14);
            global::Xamarin.Forms.StackLayout blayout;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(blayout = new global::Xamarin.Forms.StackLayout(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 190, 10);
            global::Xamarin.Forms.Grid __grid;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__grid = new global::Xamarin.Forms.Grid(), new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 14, 6);
            global::jalraren.Views.LiveScoresPage __parent;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(__parent = this, new System.Uri("Views\\LiveScoresPage.xaml"+";assembly="+"jalraren", System.UriKind.RelativeOrAbsolute), 2, 2);
            global::Xamarin.Forms.Internals.INameScope scope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(__parent);
            if ((scope == null)) {
                scope = new global::Xamarin.Forms.Internals.NameScope();
            }
            global::Xamarin.Forms.Internals.NameScope __nameScope2 = ((global::Xamarin.Forms.Internals.NameScope)(scope));
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(__parent, scope);
            __nameScope2.RegisterName("liveClose", liveClose);
            if ((liveClose.StyleId == null)) {
                liveClose.StyleId = "liveClose";
            }
            __nameScope2.RegisterName("liveTopMainGrid", __grid1);
            if ((__grid1.StyleId == null)) {
                __grid1.StyleId = "liveTopMainGrid";
            }
            __nameScope2.RegisterName("livesoccericon", __frame1);
            if ((__frame1.StyleId == null)) {
                __frame1.StyleId = "livesoccericon";
            }
            __nameScope2.RegisterName("FutbolLive", __imageButton);
            if ((__imageButton.StyleId == null)) {
                __imageButton.StyleId = "FutbolLive";
            }
            __nameScope2.RegisterName("livebasketballicon", __frame2);
            if ((__frame2.StyleId == null)) {
                __frame2.StyleId = "livebasketballicon";
            }
            __nameScope2.RegisterName("BasketballLive", __imageButton1);
            if ((__imageButton1.StyleId == null)) {
                __imageButton1.StyleId = "BasketballLive";
            }
            __nameScope2.RegisterName("flayout", flayout);
            if ((flayout.StyleId == null)) {
                flayout.StyleId = "flayout";
            }
            __nameScope2.RegisterName("dailyFList", dailyFList);
            if ((dailyFList.StyleId == null)) {
                dailyFList.StyleId = "dailyFList";
            }
            __nameScope2.RegisterName("stcLiveNoFMatch", stcLiveNoFMatch);
            if ((stcLiveNoFMatch.StyleId == null)) {
                stcLiveNoFMatch.StyleId = "stcLiveNoFMatch";
            }
            __nameScope2.RegisterName("imgnoFMatch", imgnoFMatch);
            if ((imgnoFMatch.StyleId == null)) {
                imgnoFMatch.StyleId = "imgnoFMatch";
            }
            __nameScope2.RegisterName("FAds", FAds);
            if ((FAds.StyleId == null)) {
                FAds.StyleId = "FAds";
            }
            __nameScope2.RegisterName("fcenterbanner", fcenterbanner);
            if ((fcenterbanner.StyleId == null)) {
                fcenterbanner.StyleId = "fcenterbanner";
            }
            __nameScope2.RegisterName("blayout", blayout);
            if ((blayout.StyleId == null)) {
                blayout.StyleId = "blayout";
            }
            __nameScope2.RegisterName("dailyBList", dailyBList);
            if ((dailyBList.StyleId == null)) {
                dailyBList.StyleId = "dailyBList";
            }
            __nameScope2.RegisterName("stcLiveNoBMatch", stcLiveNoBMatch);
            if ((stcLiveNoBMatch.StyleId == null)) {
                stcLiveNoBMatch.StyleId = "stcLiveNoBMatch";
            }
            __nameScope2.RegisterName("imgnoBMatch", imgnoBMatch);
            if ((imgnoBMatch.StyleId == null)) {
                imgnoBMatch.StyleId = "imgnoBMatch";
            }
            __nameScope2.RegisterName("BAds", BAds);
            if ((BAds.StyleId == null)) {
                BAds.StyleId = "BAds";
            }
            __nameScope2.RegisterName("bcenterbanner", bcenterbanner);
            if ((bcenterbanner.StyleId == null)) {
                bcenterbanner.StyleId = "bcenterbanner";
            }
            this.liveClose = liveClose;
            this.liveTopMainGrid = __grid1;
            this.livesoccericon = __frame1;
            this.FutbolLive = __imageButton;
            this.livebasketballicon = __frame2;
            this.BasketballLive = __imageButton1;
            this.flayout = flayout;
            this.dailyFList = dailyFList;
            this.stcLiveNoFMatch = stcLiveNoFMatch;
            this.imgnoFMatch = imgnoFMatch;
            this.FAds = FAds;
            this.fcenterbanner = fcenterbanner;
            this.blayout = blayout;
            this.dailyBList = dailyBList;
            this.stcLiveNoBMatch = stcLiveNoBMatch;
            this.imgnoBMatch = imgnoBMatch;
            this.BAds = BAds;
            this.bcenterbanner = bcenterbanner;
            __parent.Resources = __resourceDictionary2;
            __resourceDictionary2.Add("Primary", __color);
            __resourceDictionary2.Add("Accent", __color1);
            __resourceDictionary2.Add("LightTextColor", __color2);
            liveClose.SetValue(global::Xamarin.Forms.MenuItem.TextProperty, __resourceKeyTmp);
            liveClose.Clicked += new global::System.EventHandler(this.liveClose_Clicked);
            __parent.ToolbarItems.Add(liveClose);
            __parent.Resources = __resourceDictionary2;
            __grid.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
            __grid.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.GhostWhite);
            __rowDefinition.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)(__grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty))).Add(__rowDefinition);
            __rowDefinition1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)(__grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty))).Add(__rowDefinition1);
            __stackLayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __stackLayout.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 50d);
            __stackLayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0d, 0d, 0d, 1d));
            __grid1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 5d, 5d, 5d));
            __rowDefinition2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("50"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty))).Add(__rowDefinition2);
            __columnDefinition.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.78*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(__columnDefinition);
            __columnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.02*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(__columnDefinition1);
            __columnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.14*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(__columnDefinition2);
            __columnDefinition3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.02*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(__columnDefinition3);
            __columnDefinition4.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.14*"));
            ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)(__grid1.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty))).Add(__columnDefinition4);
            __frame.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __frame.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 8d));
            __frame.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
            __frame.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(2d));
            __frame.SetValue(global::Xamarin.Forms.Frame.CornerRadiusProperty, 5f);
            __frame.SetValue(global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Black);
            __entry.SetValue(global::Xamarin.Forms.Entry.PlaceholderProperty, __resourceKeyTmp1);
            __entry.TextChanged += new global::System.EventHandler<global::Xamarin.Forms.TextChangedEventArgs>(this.Entry_TextChanged);
            global::Xamarin.Forms.Entry __item = __entry;
            global::Xamarin.Forms.BindableProperty __prop = global::Xamarin.Forms.Entry.FontSizeProperty;
            global::Xamarin.Forms.FontSizeConverter __conv = new global::Xamarin.Forms.FontSizeConverter();
            string __val = "13";
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __svcProvider3 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __ParentAssignment_Provider = __svcProvider3;
            global::System.Type __valueTargetProviderType = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
            object[] __valuetargetProviderParams = new object [] {
                    __entry,
                    __frame,
                    __grid1,
                    __stackLayout,
                    __grid,
                    __parent};
            global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __valueProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__valuetargetProviderParams, global::Xamarin.Forms.Entry.FontSizeProperty, ((global::Xamarin.Forms.Internals.INameScope)(__nameScope2)));
            object __ParentAssignment_ValueProvider = __valueProvider;
            __ParentAssignment_Provider.Add(__valueTargetProviderType, __ParentAssignment_ValueProvider);
            __svcProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __ParentAssignment_ValueProvider);
            global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __ParentAssignment_IXamlTypeResolver = __svcProvider3;
            global::System.Type __typeTargetProviderType = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
            global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            __nsResolver.Add("", "http://xamarin.com/schemas/2014/forms");
            __nsResolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            __nsResolver.Add("local", "clr-namespace:jalraren");
            __nsResolver.Add("resources", "clr-namespace:jalraren.Resources");
            __nsResolver.Add("admob", "clr-namespace:MarcTron.Plugin.Controls;assembly=Plugin.MtAdmob");
            __nsResolver.Add("ffimageloading", "clr-namespace:FFImageLoading.Forms;assembly=FFImageLoading.Forms");
            __ParentAssignment_IXamlTypeResolver.Add(__typeTargetProviderType, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver, typeof(LiveScoresPage).GetTypeInfo().Assembly));
            __svcProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(38, 116)));
            __item.SetValue(__prop, ((global::Xamarin.Forms.IExtendedTypeConverter)(__conv)).ConvertFromInvariantString(__val, __svcProvider3));
            __entry.SetValue(global::Xamarin.Forms.Entry.PlaceholderColorProperty, global::Xamarin.Forms.Color.Gray);
            __entry.SetValue(global::Xamarin.Forms.Entry.TextColorProperty, global::Xamarin.Forms.Color.Black);
            __entry.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            __frame.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __entry);
            __grid1.Children.Add(__frame);
            __frame1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __frame1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 8d));
            __frame1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
            __frame1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(2d));
            __frame1.SetValue(global::Xamarin.Forms.Frame.CornerRadiusProperty, 5f);
            __frame1.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.0627451017498970D, 0.0627451017498970D, 0.0627451017498970D, 1D));
            __frame1.SetValue(global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.DarkGoldenrod);
            __imageButton.Clicked += new global::System.EventHandler(this.TapGestureRecognizer_Tapped_1);
            __imageButton.SetValue(global::Xamarin.Forms.ImageButton.PaddingProperty, new global::Xamarin.Forms.Thickness(4d, 4d, 4d, 4d));
            __imageButton.SetValue(global::Xamarin.Forms.ImageButton.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("soccernewicon.png"));
            __imageButton.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __imageButton.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.207843139767647D, 0.231372505012989D, 0.282352954149246D, 1D));
            __imageButton.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
            __imageButton.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
            __frame1.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __imageButton);
            __grid1.Children.Add(__frame1);
            __frame2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
            __frame2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 8d));
            __frame2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
            __frame2.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(2d));
            __frame2.SetValue(global::Xamarin.Forms.Frame.CornerRadiusProperty, 5f);
            __frame2.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0d, 0d, 0d, 1d));
            __frame2.SetValue(global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.DarkGoldenrod);
            __imageButton1.Clicked += new global::System.EventHandler(this.TapGestureRecognizer_Tapped_2);
            __imageButton1.SetValue(global::Xamarin.Forms.ImageButton.PaddingProperty, new global::Xamarin.Forms.Thickness(4d, 4d, 4d, 4d));
            __imageButton1.SetValue(global::Xamarin.Forms.ImageButton.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("basketballnewicon.png"));
            __imageButton1.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0d, 0d, 0d, 1d));
            __imageButton1.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 10d);
            __frame2.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, __imageButton1);
            __grid1.Children.Add(__frame2);
            __stackLayout.Children.Add(__grid1);
            __grid.Children.Add(__stackLayout);
            flayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            flayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 0d));
            flayout.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0d);
            flayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.GhostWhite);
            dailyFList.SetValue(global::Xamarin.Forms.ListView.IsGroupingEnabledProperty, true);
            dailyFList.SetValue(global::Xamarin.Forms.ListView.IsRefreshingProperty, false);
            dailyFList.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
            __BindingExtension.Path = "leagueName";
            global::Xamarin.Forms.BindingBase __bindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__BindingExtension)).ProvideValue(null);
            dailyFList.GroupDisplayBinding = __bindingBase;
            dailyFList.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            dailyFList.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("True"));
            dailyFList.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.GhostWhite);
            global::Xamarin.Forms.DataTemplate __dataTemplate = fGroupHeaderTemplate;
            LiveScoresPage.pt __dataTemplate_pt = new jalraren.Views.LiveScoresPage.pt();
            LiveScoresPage.pt __dataTemplate_pt_root = __dataTemplate_pt;
            object[] __parentValues = new object [] {
                    fGroupHeaderTemplate,
                    dailyFList,
                    flayout,
                    __grid,
                    __parent};
            __dataTemplate_pt_root.parentValues = __parentValues;
            __dataTemplate_pt.root = __parent;
            __dataTemplate.LoadTemplate = new global::System.Func<object>(__dataTemplate_pt.LoadDataTemplate);
            dailyFList.SetValue(global::Xamarin.Forms.ListView.GroupHeaderTemplateProperty, fGroupHeaderTemplate);
            global::Xamarin.Forms.DataTemplate __dataTemplate1 = fItemTemplate;
            LiveScoresPage.pu __dataTemplate_pu = new jalraren.Views.LiveScoresPage.pu();
            LiveScoresPage.pu __dataTemplate_pu_root = __dataTemplate_pu;
            object[] __parentValues1 = new object [] {
                    fItemTemplate,
                    dailyFList,
                    flayout,
                    __grid,
                    __parent};
            __dataTemplate_pu_root.parentValues = __parentValues1;
            __dataTemplate_pu.root = __parent;
            __dataTemplate1.LoadTemplate = new global::System.Func<object>(__dataTemplate_pu.LoadDataTemplate);
            dailyFList.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, fItemTemplate);
            flayout.Children.Add(dailyFList);
            stcLiveNoFMatch.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            stcLiveNoFMatch.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            stcLiveNoFMatch.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            stcLiveNoFMatch.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            imgnoFMatch.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            imgnoFMatch.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stcLiveNoFMatch.Children.Add(imgnoFMatch);
            flayout.Children.Add(stcLiveNoFMatch);
            FAds.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            FAds.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            FAds.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            FAds.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 10d));
            fcenterbanner.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            fcenterbanner.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            FAds.Children.Add(fcenterbanner);
            flayout.Children.Add(FAds);
            __grid.Children.Add(flayout);
            blayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
            blayout.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            blayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 0d));
            blayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.GhostWhite);
            dailyBList.SetValue(global::Xamarin.Forms.ListView.IsGroupingEnabledProperty, true);
            dailyBList.SetValue(global::Xamarin.Forms.ListView.IsRefreshingProperty, false);
            dailyBList.SetValue(global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
            __BindingExtension1.Path = "leagueName";
            global::Xamarin.Forms.BindingBase __bindingBase1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)(__BindingExtension1)).ProvideValue(null);
            dailyBList.GroupDisplayBinding = __bindingBase1;
            dailyBList.SetValue(global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
            dailyBList.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("True"));
            dailyBList.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.GhostWhite);
            global::Xamarin.Forms.DataTemplate __dataTemplate2 = bGroupHeaderTemplate;
            LiveScoresPage.pv __dataTemplate_pv = new jalraren.Views.LiveScoresPage.pv();
            LiveScoresPage.pv __dataTemplate_pv_root = __dataTemplate_pv;
            object[] __parentValues2 = new object [] {
                    bGroupHeaderTemplate,
                    dailyBList,
                    blayout,
                    __grid,
                    __parent};
            __dataTemplate_pv_root.parentValues = __parentValues2;
            __dataTemplate_pv.root = __parent;
            __dataTemplate2.LoadTemplate = new global::System.Func<object>(__dataTemplate_pv.LoadDataTemplate);
            dailyBList.SetValue(global::Xamarin.Forms.ListView.GroupHeaderTemplateProperty, bGroupHeaderTemplate);
            global::Xamarin.Forms.DataTemplate __dataTemplate3 = bItemTemplate;
            LiveScoresPage.pw __dataTemplate_pw = new jalraren.Views.LiveScoresPage.pw();
            LiveScoresPage.pw __dataTemplate_pw_root = __dataTemplate_pw;
            object[] __parentValues3 = new object [] {
                    bItemTemplate,
                    dailyBList,
                    blayout,
                    __grid,
                    __parent};
            __dataTemplate_pw_root.parentValues = __parentValues3;
            __dataTemplate_pw.root = __parent;
            __dataTemplate3.LoadTemplate = new global::System.Func<object>(__dataTemplate_pw.LoadDataTemplate);
            dailyBList.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, bItemTemplate);
            blayout.Children.Add(dailyBList);
            stcLiveNoBMatch.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            stcLiveNoBMatch.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            stcLiveNoBMatch.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            stcLiveNoBMatch.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            imgnoBMatch.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            imgnoBMatch.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stcLiveNoBMatch.Children.Add(imgnoBMatch);
            blayout.Children.Add(stcLiveNoBMatch);
            BAds.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
            BAds.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            BAds.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 10d));
            bcenterbanner.SetValue(global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 250d);
            bcenterbanner.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d));
            bcenterbanner.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 250d);
            BAds.Children.Add(bcenterbanner);
            blayout.Children.Add(BAds);
            __grid.Children.Add(blayout);
            __parent.SetValue(global::Xamarin.Forms.ContentPage.ContentProperty, __grid);
        }
    }
}
