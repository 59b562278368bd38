/*
 * Builds the team page in code: a bound header above three tabs listing matches, squad and
 * standings.
 */
using System;
using System.Collections.ObjectModel;
using jalraren.Resources;
using Xam.Plugin.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using TabItem = Xam.Plugin.TabView.TabItem;

namespace jalraren.Views
{
    public partial class BasketballTeamDetails : ContentPage
    {
        /// <summary>
        /// Header bindings use property names as strings, so renaming those source properties
        /// leaves the labels empty without any error.
        /// </summary>
        private void InitializeComponent()
        {
            var closeItem = new ToolbarItem { Text = AppResources.KAPAT };
            closeItem.Clicked += ToolbarItem_Clicked;
            ToolbarItems.Add(closeItem);

            var pageGrid = new Grid { RowSpacing = 0 };
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(150) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var topBackground = new Image
            {
                Source = "Eventmaintopbg.png",
                Margin = new Thickness(0),
                Aspect = Aspect.AspectFill,
                MinimumHeightRequest = 100,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(topBackground, 0);
            Grid.SetColumn(topBackground, 0);
            pageGrid.Children.Add(topBackground);

            // Header: logo, team name, manager and venue
            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(125) });

            stcMainHeader = new StackLayout { Margin = new Thickness(0, 50, 0, 0) };
            Grid.SetRow(stcMainHeader, 0);

            MainTopHeader = new Grid();
            MainTopHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            MainTopHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.70, GridUnitType.Star) });

            var logoStack = new StackLayout();
            Grid.SetRow(logoStack, 0);
            Grid.SetColumn(logoStack, 0);
            imghomeTeamLogo = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 150,
                HeightRequest = 100
            };
            Grid.SetRow(imghomeTeamLogo, 0);
            imghomeTeamLogo.SetBinding(Image.SourceProperty, "homeTeamLogo");
            var logoGrid = new Grid();
            logoGrid.Children.Add(imghomeTeamLogo);
            logoStack.Children.Add(logoGrid);
            MainTopHeader.Children.Add(logoStack);

            var infoGrid = new Grid();
            Grid.SetRow(infoGrid, 0);
            Grid.SetColumn(infoGrid, 1);
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var teamNameStack = new StackLayout { HorizontalOptions = LayoutOptions.StartAndExpand };
            Grid.SetRow(teamNameStack, 0);
            lblTeamName = new SRLabel
            {
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 18,
                TextColor = Color.White
            };
            lblTeamName.SetBinding(Label.TextProperty, "homeTeamName");
            lblTeamName.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            var teamNameGrid = new Grid();
            teamNameGrid.Children.Add(lblTeamName);
            teamNameStack.Children.Add(teamNameGrid);
            infoGrid.Children.Add(teamNameStack);

            var managerStack = new StackLayout { HorizontalOptions = LayoutOptions.StartAndExpand };
            Grid.SetRow(managerStack, 1);
            lblManagerName = new SRLabel
            {
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 14,
                TextColor = Color.White
            };
            lblManagerName.SetBinding(Label.TextProperty, "managerName");
            lblManagerName.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            var managerGrid = new Grid();
            managerGrid.Children.Add(lblManagerName);
            managerStack.Children.Add(managerGrid);
            infoGrid.Children.Add(managerStack);

            var venueStack = new StackLayout { HorizontalOptions = LayoutOptions.StartAndExpand };
            Grid.SetRow(venueStack, 2);
            imgStadiumlocation = new Image
            {
                Source = "mapicon.png",
                HorizontalOptions = LayoutOptions.Start
            };
            lblVenueName = new SRLabel
            {
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(25, 5, 0, 0),
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 12,
                TextColor = Color.White
            };
            lblVenueName.SetBinding(Label.TextProperty, "venueName");
            lblVenueName.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            var venueGrid = new Grid();
            venueGrid.Children.Add(imgStadiumlocation);
            venueGrid.Children.Add(lblVenueName);
            venueStack.Children.Add(venueGrid);
            infoGrid.Children.Add(venueStack);

            MainTopHeader.Children.Add(infoGrid);
            stcMainHeader.Children.Add(MainTopHeader);
            headerGrid.Children.Add(stcMainHeader);
            pageGrid.Children.Add(headerGrid);

            // Tabs
            var tabsHost = new Grid();
            Grid.SetRow(tabsHost, 1);
            var tabsStack = new StackLayout();

            tableviewTeamProfile = new TabViewControl
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            tableviewTeamProfile.SetValue(TabViewControl.HeaderBackgroundColorProperty, Color.Black);
            tableviewTeamProfile.SetValue(TabViewControl.HeaderSelectionUnderlineColorProperty, Color.Gold);
            tableviewTeamProfile.SetValue(TabViewControl.HeaderTabTextColorProperty, Color.White);
            tableviewTeamProfile.SetValue(TabViewControl.HeaderTabTextFontAttributesProperty, FontAttributes.Bold);
            tableviewTeamProfile.SetValue(TabViewControl.IsSwipeEnabledProperty, false);
            tableviewTeamProfile.SetValue(TabViewControl.HeaderTabTextFontFamilyProperty, "FontRobotoR");
            tableviewTeamProfile.SetValue(TabViewControl.HeaderTabTextFontSizeProperty, 13d);
            tableviewTeamProfile.PositionChanging += tableviewTeamProfile_PositionChanging;
            tableviewTeamProfile.SetValue(TabViewControl.TabHeaderSpacingProperty, 0d);
            var tabs = (Collection<TabItem>)tableviewTeamProfile.GetValue(TabViewControl.ItemSourceProperty);

            // General tab: grouped match list
            var generalTab = new TabItem();
            generalTab.SetValue(TabItem.HeaderSelectionUnderlineWidthProperty, 10d);
            generalTab.SetValue(TabItem.HeaderTextProperty, AppResources.GENEL);

            scH2h = new StackLayout { BackgroundColor = Color.GhostWhite };
            Grid.SetRow(scH2h, 1);
            var dailyGrid = new Grid();
            dailyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            var dailyStack = new StackLayout();
            Grid.SetRow(dailyStack, 0);

            dailyFList = new ListView
            {
                IsGroupingEnabled = true,
                IsRefreshing = false,
                SeparatorVisibility = SeparatorVisibility.None,
                GroupDisplayBinding = new Binding("groupText"),
                HasUnevenRows = true,
                IsVisible = true
            };

            var dailyGroupHeader = new DataTemplate();
            ((IDataTemplate)dailyGroupHeader).LoadTemplate = new DailyGroupHeaderTemplate
            {
                parentValues = new object[] { dailyGroupHeader, dailyFList, dailyStack, dailyGrid, scH2h, generalTab, tableviewTeamProfile, tabsStack, tabsHost, pageGrid, this },
                root = this
            }.LoadDataTemplate;
            dailyFList.GroupHeaderTemplate = dailyGroupHeader;

            var dailyItem = new DataTemplate();
            ((IDataTemplate)dailyItem).LoadTemplate = new DailyItemTemplate
            {
                parentValues = new object[] { dailyItem, dailyFList, dailyStack, dailyGrid, scH2h, generalTab, tableviewTeamProfile, tabsStack, tabsHost, pageGrid, this },
                root = this
            }.LoadDataTemplate;
            dailyFList.ItemTemplate = dailyItem;

            dailyStack.Children.Add(dailyFList);
            dailyGrid.Children.Add(dailyStack);
            scH2h.Children.Add(dailyGrid);
            generalTab.SetValue(TabItem.ContentProperty, scH2h);
            tabs.Add(generalTab);

            // Squad tab: banner and player list
            var squadTab = new TabItem();
            squadTab.SetValue(TabItem.HeaderSelectionUnderlineWidthProperty, 10d);
            squadTab.SetValue(TabItem.HeaderTextProperty, AppResources.KADRO);

            var squadGrid = new Grid();

            mainAdversite = new Grid { IsVisible = false };
            Grid.SetRow(mainAdversite, 0);
            liveadversite = new StackLayout();
            var bannerImage = new Image
            {
                Aspect = Aspect.AspectFill,
                Margin = new Thickness(10, 0, 10, 10),
                HeightRequest = 250,
                Source = ImageSource.FromUri(new Uri("https://images.example/images/Banners/Local/generalbanner.jpeg"))
            };
            var bannerTap = new TapGestureRecognizer();
            bannerTap.Tapped += TapGestureRecognizer_Tapped;
            bannerTap.NumberOfTapsRequired = 1;
            bannerImage.GestureRecognizers.Add(bannerTap);
            liveadversite.Children.Add(bannerImage);
            mainAdversite.Children.Add(liveadversite);
            squadGrid.Children.Add(mainAdversite);

            squadLayout = new StackLayout();
            Grid.SetRow(squadLayout, 0);
            teamplayerstat = new StackLayout();
            Grid.SetRow(teamplayerstat, 0);

            var squadTableGrid = new Grid();
            squadTableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            squadTableGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var squadHeaderOuter = new StackLayout();
            Grid.SetRow(squadHeaderOuter, 0);
            var squadHeaderStack = new StackLayout
            {
                HeightRequest = 40,
                BackgroundColor = Color.Black
            };
            var squadHeaderGrid = new Grid();
            squadHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            squadHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
            squadHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
            squadHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            squadHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });

            lblNameHeader = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoR",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                Text = AppResources.ADI
            };
            Grid.SetColumn(lblNameHeader, 0);
            squadHeaderGrid.Children.Add(lblNameHeader);

            var countryHeader = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Text = AppResources.ULKE,
                TextColor = Color.White
            };
            Grid.SetColumn(countryHeader, 1);
            squadHeaderGrid.Children.Add(countryHeader);

            var birthDateHeader = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Text = AppResources.D_TARİHİ,
                TextColor = Color.White
            };
            Grid.SetColumn(birthDateHeader, 2);
            squadHeaderGrid.Children.Add(birthDateHeader);

            var heightHeader = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                Text = AppResources.BOY
            };
            Grid.SetColumn(heightHeader, 3);
            squadHeaderGrid.Children.Add(heightHeader);

            var weightHeader = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                Text = AppResources.KILO
            };
            Grid.SetColumn(weightHeader, 4);
            squadHeaderGrid.Children.Add(weightHeader);

            squadHeaderStack.Children.Add(squadHeaderGrid);
            squadHeaderOuter.Children.Add(squadHeaderStack);
            squadTableGrid.Children.Add(squadHeaderOuter);

            var squadListStack = new StackLayout();
            Grid.SetRow(squadListStack, 1);
            teamplayerstatisticLst = new ListView
            {
                BackgroundColor = Color.White,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            var squadItem = new DataTemplate();
            ((IDataTemplate)squadItem).LoadTemplate = new SquadItemTemplate
            {
                parentValues = new object[] { squadItem, teamplayerstatisticLst, squadListStack, squadTableGrid, teamplayerstat, squadLayout, squadGrid, squadTab, tableviewTeamProfile, tabsStack, tabsHost, pageGrid, this },
                root = this
            }.LoadDataTemplate;
            teamplayerstatisticLst.ItemTemplate = squadItem;
            squadListStack.Children.Add(teamplayerstatisticLst);
            squadTableGrid.Children.Add(squadListStack);

            teamplayerstat.Children.Add(squadTableGrid);
            squadLayout.Children.Add(teamplayerstat);
            squadGrid.Children.Add(squadLayout);
            squadTab.SetValue(TabItem.ContentProperty, squadGrid);
            tabs.Add(squadTab);

            // Standings tab
            var standingsTab = new TabItem();
            standingsTab.SetValue(TabItem.HeaderSelectionUnderlineWidthProperty, 10d);
            standingsTab.SetValue(TabItem.HeaderTextProperty, AppResources.PUAN_DURUMU);

            scPuan = new StackLayout { BackgroundColor = Color.GhostWhite };
            Grid.SetRow(scPuan, 1);
            var standingsGrid = new Grid();
            standingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });

            var standingsHeaderStack = new StackLayout
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.Black,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(standingsHeaderStack, 0);
            var standingsHeaderRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            var standingsHeaderContent = new ContentView
            {
                Padding = new Thickness(5, 5, 5, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var standingsHeaderGrid = new Grid();
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.29, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            standingsHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });

            Label CreateStandingsHeader(int column, string text, LayoutOptions horizontalOptions, bool bold)
            {
                var label = new Label
                {
                    FontFamily = "FontRobotoR",
                    TextColor = Color.White,
                    HorizontalOptions = horizontalOptions,
                    Text = text,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = 12
                };
                if (bold)
                    label.FontAttributes = FontAttributes.Bold;
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                standingsHeaderGrid.Children.Add(label);
                return label;
            }

            CreateStandingsHeader(0, "#", LayoutOptions.CenterAndExpand, true);
            CreateStandingsHeader(1, "", LayoutOptions.CenterAndExpand, true);
            CreateStandingsHeader(2, AppResources.TAKIM, LayoutOptions.Start, false);
            CreateStandingsHeader(3, "O", LayoutOptions.CenterAndExpand, false);
            CreateStandingsHeader(4, "G", LayoutOptions.CenterAndExpand, false);
            CreateStandingsHeader(5, "M", LayoutOptions.CenterAndExpand, false);
            CreateStandingsHeader(6, "A", LayoutOptions.CenterAndExpand, false);
            CreateStandingsHeader(7, "Y", LayoutOptions.CenterAndExpand, false);
            puanItem = CreateStandingsHeader(8, "P", LayoutOptions.CenterAndExpand, true);

            standingsHeaderContent.Content = standingsHeaderGrid;
            standingsHeaderRow.Children.Add(standingsHeaderContent);
            standingsHeaderStack.Children.Add(standingsHeaderRow);
            standingsGrid.Children.Add(standingsHeaderStack);

            standingsList = new ListView
            {
                HasUnevenRows = true,
                IsRefreshing = false,
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(standingsList, 1);
            var standingsItem = new DataTemplate();
            ((IDataTemplate)standingsItem).LoadTemplate = new StandingsItemTemplate
            {
                parentValues = new object[] { standingsItem, standingsList, standingsGrid, scPuan, standingsTab, tableviewTeamProfile, tabsStack, tabsHost, pageGrid, this },
                root = this
            }.LoadDataTemplate;
            standingsList.ItemTemplate = standingsItem;
            standingsGrid.Children.Add(standingsList);

            scPuan.Children.Add(standingsGrid);
            standingsTab.SetValue(TabItem.ContentProperty, scPuan);
            tabs.Add(standingsTab);

            tabsStack.Children.Add(tableviewTeamProfile);
            tabsHost.Children.Add(tabsStack);
            pageGrid.Children.Add(tabsHost);

            Content = pageGrid;
        }
    }
}
