/*
 * Builds the page in code as a six-row grid holding a week selector, play and save buttons, a
 * title, three filter buttons, a list header and a winner list, with a loading overlay spanning
 * every row.
 */
using jalraren.Models;
using jalraren.Resources;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class WinnerUsersPage : ContentPage
    {
        private Label WeeksText;
        private Frame playfrm;
        private Frame playbtn;
        private Frame savefrm;
        private Frame savebtn;
        private Button BtnTen;
        private Button BtnNine;
        private Button BtnEight;
        private StackLayout headerlyt;
        private ListView kuponlist;
        /// <summary>
        /// Hidden at first, it sits in rows 4 and 5, over the header and list.
        /// </summary>
        private StackLayout ErrorLayout;
        private Label errmsg;
        /// <summary>
        /// Its visibility and the spinner both bind to "Run" on the binding context.
        /// </summary>
        private ContentView popupLoadingView;
        private ActivityIndicator activityIndicator;
        private Label lblLoadingText;

        private void InitializeComponent()
        {
            var gradient1 = new LinearGradientBrush
            {
                StartPoint = new Point(1, 0),
                EndPoint = new Point(1, 1)
            };
            gradient1.GradientStops.Add(new GradientStop { Color = Color.FromHex("#947A4B"), Offset = 0.1f });
            gradient1.GradientStops.Add(new GradientStop { Color = Color.FromHex("#E3CC9B"), Offset = 1f });

            var gradient2 = new LinearGradientBrush
            {
                StartPoint = new Point(1, 0),
                EndPoint = new Point(1, 1)
            };
            gradient2.GradientStops.Add(new GradientStop { Color = Color.FromHex("#E3CC9B"), Offset = 0.1f });
            gradient2.GradientStops.Add(new GradientStop { Color = Color.FromHex("#947A4B"), Offset = 1f });

            var darkBackground = new LinearGradientBrush
            {
                StartPoint = new Point(1, 0),
                EndPoint = new Point(1, 1)
            };
            darkBackground.GradientStops.Add(new GradientStop { Color = Color.FromHex("#252525"), Offset = 0.1f });
            darkBackground.GradientStops.Add(new GradientStop { Color = Color.FromHex("#252525"), Offset = 1f });

            Resources = new ResourceDictionary
            {
                { "Gradient1", gradient1 },
                { "Gradient2", gradient2 },
                { "DarkBG", darkBackground }
            };

            BackgroundColor = Color.FromHex("#111113");

            var closeItem = new ToolbarItem { Text = AppResources.KAPAT };
            closeItem.Clicked += ToolbarItem_Clicked;
            ToolbarItems.Add(closeItem);

            var gold = (Color)Application.Current.Resources["BGGold"];

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Week selector
            var weekFrame = new Frame
            {
                BorderColor = gold,
                CornerRadius = 5,
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(1)
            };
            var weekLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10, 0)
            };
            var weekTap = new TapGestureRecognizer();
            weekTap.Tapped += TapGestureRecognizer_Tapped_3;
            weekLayout.GestureRecognizers.Add(weekTap);

            WeeksText = new Label
            {
                TextColor = gold,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            weekLayout.Children.Add(WeeksText);
            weekLayout.Children.Add(new Image
            {
                Source = "new_rightarrow.png",
                Aspect = Aspect.AspectFill,
                Rotation = 90,
                WidthRequest = 10,
                VerticalOptions = LayoutOptions.Center
            });
            weekFrame.Content = weekLayout;
            grid.Children.Add(weekFrame);

            // Play and save buttons
            var actionLayout = new StackLayout
            {
                Spacing = 40,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(actionLayout, 1);

            playfrm = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HasShadow = false,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(3),
                Background = gradient2,
                CornerRadius = 20,
                WidthRequest = 120
            };
            playfrm.SetValue(TouchEffect.PressedScaleProperty, 1.2);
            playfrm.SetValue(TouchEffect.PressedAnimationDurationProperty, 150);
            var playTap = new TapGestureRecognizer();
            playTap.Tapped += TapGestureRecognizer_Tapped_1;
            playfrm.GestureRecognizers.Add(playTap);

            playbtn = new Frame
            {
                Background = darkBackground,
                HasShadow = false,
                CornerRadius = 20,
                Margin = new Thickness(-1),
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(1),
                Content = new Label
                {
                    Text = AppResources.OYNANAN,
                    FontFamily = "FontMontserratExtraBold",
                    BackgroundColor = Color.Transparent,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    FontSize = 14
                }
            };
            playfrm.Content = playbtn;
            actionLayout.Children.Add(playfrm);

            savefrm = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 35,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(3),
                Background = gradient2,
                CornerRadius = 20,
                WidthRequest = 120
            };
            savefrm.SetValue(TouchEffect.PressedScaleProperty, 1.2);
            savefrm.SetValue(TouchEffect.PressedAnimationDurationProperty, 150);
            var saveTap = new TapGestureRecognizer();
            saveTap.Tapped += TapGestureRecognizer_Tapped_2;
            savefrm.GestureRecognizers.Add(saveTap);

            savebtn = new Frame
            {
                Background = darkBackground,
                HasShadow = false,
                CornerRadius = 20,
                Margin = new Thickness(-1),
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(1),
                Content = new Label
                {
                    Text = AppResources.OYNA,
                    TextColor = Color.White,
                    FontFamily = "FontMontserratExtraBold",
                    BackgroundColor = Color.Transparent,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 14
                }
            };
            savefrm.Content = savebtn;
            actionLayout.Children.Add(savefrm);
            grid.Children.Add(actionLayout);

            // Title
            var titleLayout = new StackLayout { Padding = new Thickness(0, 20) };
            Grid.SetRow(titleLayout, 2);
            titleLayout.Children.Add(new Label
            {
                Text = AppResources.KAZANAN_OYUNCULAR,
                FontFamily = "FontMontserratExtraBold",
                FontSize = 24,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });
            grid.Children.Add(titleLayout);

            // Filter buttons
            var filterLayout = new StackLayout
            {
                Padding = new Thickness(10, 5),
                Orientation = StackOrientation.Horizontal,
                Spacing = 20
            };
            Grid.SetRow(filterLayout, 3);

            BtnTen = new Button
            {
                Text = AppResources._10_BILEN,
                HeightRequest = 40,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = 5,
                BorderColor = gold,
                BackgroundColor = Color.FromHex("#444444"),
                BorderWidth = 1,
                WidthRequest = 100,
                FontSize = 11
            };
            BtnTen.Clicked += BtnTen_Clicked;
            filterLayout.Children.Add(BtnTen);

            BtnNine = new Button
            {
                Text = AppResources._9_BILEN,
                HeightRequest = 40,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = 5,
                BorderColor = gold,
                BackgroundColor = Color.Black,
                BorderWidth = 1,
                WidthRequest = 100,
                FontSize = 11
            };
            BtnNine.Clicked += BtnNine_Clicked;
            filterLayout.Children.Add(BtnNine);

            BtnEight = new Button
            {
                Text = AppResources._8_BILEN,
                HeightRequest = 40,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                CornerRadius = 5,
                BorderColor = gold,
                BackgroundColor = Color.Black,
                BorderWidth = 1,
                WidthRequest = 100,
                FontSize = 11
            };
            BtnEight.Clicked += BtnEight_Clicked;
            filterLayout.Children.Add(BtnEight);
            grid.Children.Add(filterLayout);

            // List header
            headerlyt = new StackLayout
            {
                Padding = new Thickness(14, 2),
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(headerlyt, 4);
            headerlyt.Children.Add(new Label
            {
                Text = AppResources.KULLANICI_ADI,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "MontserratBold",
                FontSize = 14
            });
            var winCountLabel = new Label
            {
                Text = AppResources.KAZANDIĞI_OYUN_ADET,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "MontserratBold",
                FontSize = 14
            };
            Grid.SetColumn(winCountLabel, 1);
            headerlyt.Children.Add(winCountLabel);
            grid.Children.Add(headerlyt);

            // Winner list
            kuponlist = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true
            };
            Grid.SetRow(kuponlist, 5);
            kuponlist.ItemTemplate = new DataTemplate(CreateWinnerCell);
            grid.Children.Add(kuponlist);

            // Error view
            ErrorLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                IsVisible = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(20, 0),
                Margin = new Thickness(0, -30, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(ErrorLayout, 4);
            Grid.SetRowSpan(ErrorLayout, 2);
            ErrorLayout.Children.Add(new Image
            {
                Source = "red_close.png",
                HeightRequest = 75,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            });
            errmsg = new Label
            {
                TextColor = Color.White,
                FontFamily = "MontserratBold",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            ErrorLayout.Children.Add(errmsg);
            grid.Children.Add(ErrorLayout);

            // Loading overlay
            popupLoadingView = new ContentView
            {
                BackgroundColor = Color.FromHex("#C0808080")
            };
            Grid.SetRowSpan(popupLoadingView, 6);
            popupLoadingView.SetBinding(VisualElement.IsVisibleProperty, "Run");

            var loadingOuter = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            var loadingBox = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HeightRequest = 150,
                WidthRequest = 200,
                BackgroundColor = Color.White
            };

            activityIndicator = new ActivityIndicator
            {
                Margin = new Thickness(0, 50, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = Color.Black,
                WidthRequest = 30,
                HeightRequest = 30
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "Run");
            loadingBox.Children.Add(activityIndicator);

            lblLoadingText = new Label
            {
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "Lütfen Bekleyiniz..."
            };
            loadingBox.Children.Add(lblLoadingText);

            loadingOuter.Children.Add(loadingBox);
            popupLoadingView.Content = loadingOuter;
            grid.Children.Add(popupLoadingView);

            Content = grid;
        }
    }
}
