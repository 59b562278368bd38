/*
 * Builds the page's whole interface in code and stores its named elements in fields.
 * InitializeComponent puts language, register and login controls in the navigation title view, and
 * sets as Content a scrolling grid holding a slider, sport tiles, coupon and simulation buttons,
 * odds buttons and a banner. Each tap or click calls a handler method of the page.
 */
using Xamarin.Forms;
using jalraren.Resources;

namespace jalraren.Views
{
    public partial class ItemsPage : ContentPage
    {
        // The named elements InitializeComponent assigns.
        ContentPage BrowseItemsPage;
        Image LanguangeFlag;
        Grid loginGrid;
        NewTypeButton btnregister;
        NewTypeButton btnlogin;
        Label lblMyProfile;
        CarouselView imageslider;
        IndicatorView indicatorView;
        Grid MainGrid;
        Label btn1;
        Label btn2;
        Label btn3;
        Grid vCenterGrid;
        ImageButton btnUnderOver;
        ImageButton btnSimulation;
        Grid MainGridsub;
        Button btnsub1;
        Button btnsub2;
        Button btn3sub;
        Button btn4sub;
        Grid BottomGrid;

        /// <summary>
        /// The slider's item: the slide's image, a tap on it goes to root's dispatcher.
        /// </summary>
        class SliderItemTemplateLoader
        {
            internal object[] parentValues;
            internal ItemsPage root;

            internal object LoadDataTemplate()
            {
                var image = new Image
                {
                    Aspect = Aspect.Fill,
                    HeightRequest = 200
                };
                // Each slider item must expose ImageUrl for its image to show.
                image.SetBinding(Image.SourceProperty, "ImageUrl");
                var tap = new TapGestureRecognizer();
                // Uses root, so root must be set before the carousel builds any item.
                tap.Tapped += root.TapGestureRecognizer_Tapped_1;
                image.GestureRecognizers.Add(tap);
                return image;
            }
        }

        /// <summary>
        /// The named fields stay null until this runs.
        /// </summary>
        private void InitializeComponent()
        {
            BrowseItemsPage = this;

            var tileColor = Color.FromHex("#101010");
            var lightTextColor = Color.FromHex("#D2DAE2");

            var pageResources = new ResourceDictionary();
            Resources = pageResources;
            pageResources.Add("Primary", Color.FromHex("#2196F3"));
            pageResources.Add("Accent", Color.FromHex("#96D1FF"));
            pageResources.Add("LightTextColor", Color.FromHex("#999999"));
            SetBinding(Page.TitleProperty, new Binding("Title"));

            // Navigation bar
            var titleGrid = new Grid();
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

            var logoLayout = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            Grid.SetColumn(logoLayout, 1);
            logoLayout.Children.Add(new Image
            {
                Source = "iconax.png",
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40
            });
            titleGrid.Children.Add(logoLayout);

            var accountLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetColumn(accountLayout, 2);

            var languageFrame = new Frame
            {
                CornerRadius = 5,
                HorizontalOptions = LayoutOptions.Start,
                Padding = new Thickness(1),
                BorderColor = Color.Black,
                WidthRequest = 40,
                BackgroundColor = Color.Transparent,
                HeightRequest = 30
            };
            var languageTap = new TapGestureRecognizer();
            languageTap.Tapped += TapGestureRecognizer_Tapped_3;
            languageFrame.GestureRecognizers.Add(languageTap);
            var languageLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center
            };
            LanguangeFlag = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            languageLayout.Children.Add(LanguangeFlag);
            languageLayout.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.Center,
                Source = "arrowdownwhite.png",
                WidthRequest = 10
            });
            languageFrame.Content = languageLayout;
            accountLayout.Children.Add(languageFrame);

            loginGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                Padding = new Thickness(5, 0, 5, 0)
            };
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

            var registerFrame = new Frame
            {
                Padding = new Thickness(1),
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 5,
                WidthRequest = 52,
                HeightRequest = 32,
                BorderColor = Color.DarkGoldenrod,
                BackgroundColor = Color.DarkGoldenrod
            };
            Grid.SetColumn(registerFrame, 0);
            btnregister = new NewTypeButton
            {
                Text = AppResources.UYE_OL,
                FontSize = 10,
                Margin = new Thickness(0),
                BorderWidth = 1,
                BorderColor = Color.White,
                Padding = new Thickness(0),
                FontFamily = "FontRobotoM",
                BackgroundColor = Color.Black,
                CornerRadius = 0,
                WidthRequest = 50,
                HeightRequest = 30,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            btnregister.Clicked += lblregister_Clicked;
            registerFrame.Content = btnregister;
            loginGrid.Children.Add(registerFrame);

            var loginFrame = new Frame
            {
                Padding = new Thickness(1),
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 5,
                WidthRequest = 52,
                HeightRequest = 32,
                BorderColor = Color.DarkGoldenrod,
                BackgroundColor = Color.DarkGoldenrod
            };
            Grid.SetColumn(loginFrame, 1);
            btnlogin = new NewTypeButton
            {
                Text = AppResources.GIRIS,
                FontSize = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BorderWidth = 1,
                BorderColor = Color.White,
                FontFamily = "FontRobotoM",
                BackgroundColor = Color.Black,
                CornerRadius = 0,
                WidthRequest = 50,
                HeightRequest = 30,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            btnlogin.Clicked += lblLogin_Clicked;
            loginFrame.Content = btnlogin;
            loginGrid.Children.Add(loginFrame);
            accountLayout.Children.Add(loginGrid);

            lblMyProfile = new Label
            {
                Text = "",
                FontSize = 10,
                FontFamily = "FontRobotoR",
                IsVisible = false,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.White,
                WidthRequest = 100,
                VerticalTextAlignment = TextAlignment.Center
            };
            accountLayout.Children.Add(lblMyProfile);
            titleGrid.Children.Add(accountLayout);
            NavigationPage.SetTitleView(this, titleGrid);

            // Page content
            var scrollView = new ScrollView();
            var mainLayout = new Grid { BackgroundColor = Color.Black };
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(135) });
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            // Slider
            var headerLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(headerLayout, 0);
            var sliderLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            var sliderContent = new ContentView { Margin = new Thickness(0, 0, 0, 0) };
            imageslider = new CarouselView
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 200,
                WidthRequest = 500
            };
            indicatorView = new IndicatorView
            {
                IndicatorColor = Color.DarkGoldenrod,
                SelectedIndicatorColor = Color.Gold,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            imageslider.IndicatorView = indicatorView;
            var sliderItemTemplateLoader = new SliderItemTemplateLoader();
            var sliderItemTemplate = new DataTemplate(sliderItemTemplateLoader.LoadDataTemplate);
            sliderItemTemplateLoader.parentValues = new object[] { sliderItemTemplate, imageslider, sliderContent, sliderLayout, headerLayout, mainLayout, scrollView, this };
            sliderItemTemplateLoader.root = this;
            imageslider.ItemTemplate = sliderItemTemplate;
            sliderContent.Content = imageslider;
            sliderLayout.Children.Add(sliderContent);
            headerLayout.Children.Add(sliderLayout);
            headerLayout.Children.Add(indicatorView);
            mainLayout.Children.Add(headerLayout);

            // Live, football and basketball tiles
            var tilesLayout = new StackLayout
            {
                HeightRequest = 125,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(tilesLayout, 1);
            MainGrid = new Grid { Margin = new Thickness(5, 5, 5, 5) };
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(125) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });

            var liveFrame = new Frame
            {
                WidthRequest = 130,
                BackgroundColor = tileColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                Padding = new Thickness(1)
            };
            Grid.SetRow(liveFrame, 0);
            Grid.SetColumn(liveFrame, 0);
            var liveGrid = new Grid
            {
                BackgroundColor = tileColor,
                Padding = new Thickness(0),
                RowSpacing = 0,
                Margin = new Thickness(1)
            };
            liveGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });
            liveGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
            var liveTap = new TapGestureRecognizer();
            liveTap.Tapped += btn1_Clicked;
            liveGrid.GestureRecognizers.Add(liveTap);
            liveGrid.Children.Add(new Image
            {
                Source = "iconiki.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                WidthRequest = 50
            });
            btn1 = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                Text = AppResources.ITEMSPAGE_CANLI,
                TextColor = lightTextColor
            };
            Grid.SetRow(btn1, 1);
            liveGrid.Children.Add(btn1);
            liveFrame.Content = liveGrid;
            MainGrid.Children.Add(liveFrame);

            var footballFrame = new Frame
            {
                WidthRequest = 130,
                BackgroundColor = tileColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                Padding = new Thickness(1)
            };
            Grid.SetRow(footballFrame, 0);
            Grid.SetColumn(footballFrame, 1);
            var footballGrid = new Grid
            {
                BackgroundColor = tileColor,
                Padding = new Thickness(0),
                RowSpacing = 0,
                Margin = new Thickness(1)
            };
            footballGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });
            footballGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
            var footballTap = new TapGestureRecognizer();
            footballTap.Tapped += btn2_Clicked;
            footballGrid.GestureRecognizers.Add(footballTap);
            footballGrid.Children.Add(new Image
            {
                Source = "iconuc.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                WidthRequest = 50
            });
            btn2 = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                Text = AppResources.ITEMSPAGE_FUTBOL,
                TextColor = lightTextColor
            };
            Grid.SetRow(btn2, 1);
            footballGrid.Children.Add(btn2);
            footballFrame.Content = footballGrid;
            MainGrid.Children.Add(footballFrame);

            var basketballFrame = new Frame
            {
                WidthRequest = 130,
                BackgroundColor = tileColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                Padding = new Thickness(1)
            };
            Grid.SetRow(basketballFrame, 0);
            Grid.SetColumn(basketballFrame, 2);
            var basketballGrid = new Grid
            {
                BackgroundColor = tileColor,
                Padding = new Thickness(0),
                RowSpacing = 0,
                Margin = new Thickness(1)
            };
            basketballGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.7, GridUnitType.Star) });
            basketballGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });
            var basketballTap = new TapGestureRecognizer();
            basketballTap.Tapped += btn3_Clicked;
            basketballGrid.GestureRecognizers.Add(basketballTap);
            basketballGrid.Children.Add(new Image
            {
                Source = "icondort.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                WidthRequest = 50
            });
            btn3 = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                Text = AppResources.ITEMSPAGE_BASKETBOL,
                TextColor = lightTextColor
            };
            Grid.SetRow(btn3, 1);
            basketballGrid.Children.Add(btn3);
            basketballFrame.Content = basketballGrid;
            MainGrid.Children.Add(basketballFrame);

            tilesLayout.Children.Add(MainGrid);
            mainLayout.Children.Add(tilesLayout);

            // Coupons and simulation
            var centerLayout = new StackLayout
            {
                HeightRequest = 100,
                WidthRequest = 500,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(centerLayout, 2);
            vCenterGrid = new Grid { Margin = new Thickness(5, 5, 5, 5) };
            vCenterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
            vCenterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            vCenterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            vCenterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

            btnUnderOver = new ImageButton
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 100,
                Source = "couponsicon.png",
                WidthRequest = 200,
                BorderColor = tileColor,
                CornerRadius = 5,
                Aspect = Aspect.AspectFill,
                BorderWidth = 1
            };
            btnUnderOver.Clicked += btnUnderOver_Clicked;
            Grid.SetRow(btnUnderOver, 0);
            Grid.SetColumn(btnUnderOver, 0);
            vCenterGrid.Children.Add(btnUnderOver);

            btnSimulation = new ImageButton
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 100,
                Source = "gradyenb.png",
                WidthRequest = 200,
                BorderColor = tileColor,
                CornerRadius = 5,
                Aspect = Aspect.AspectFill,
                BorderWidth = 1
            };
            btnSimulation.Clicked += btnSimulation_Clicked;
            Grid.SetRow(btnSimulation, 0);
            Grid.SetColumn(btnSimulation, 1);
            vCenterGrid.Children.Add(btnSimulation);

            var couponsLabel = new Label
            {
                FontSize = 15,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = lightTextColor,
                Text = AppResources.ITEMSPAGE_KUPONLAR,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(couponsLabel, 1);
            Grid.SetColumn(couponsLabel, 0);
            vCenterGrid.Children.Add(couponsLabel);

            var simulationLabel = new Label
            {
                FontSize = 15,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = lightTextColor,
                Text = AppResources.ITEMSPAGE_SIMULASYON_OYNA,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(simulationLabel, 1);
            Grid.SetColumn(simulationLabel, 1);
            vCenterGrid.Children.Add(simulationLabel);

            centerLayout.Children.Add(vCenterGrid);
            mainLayout.Children.Add(centerLayout);

            // Odds pages
            var subLayout = new StackLayout
            {
                HeightRequest = 100,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(subLayout, 3);
            MainGridsub = new Grid { Margin = new Thickness(5, 1, 5, 5) };
            MainGridsub.RowDefinitions.Add(new RowDefinition { Height = new GridLength(75) });
            MainGridsub.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            MainGridsub.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            MainGridsub.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            MainGridsub.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            MainGridsub.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });

            btnsub1 = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 10,
                FontAttributes = FontAttributes.Bold,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 10),
                BackgroundColor = tileColor,
                ImageSource = new FileImageSource { File = "altustyeni.png" },
                WidthRequest = 90,
                TextColor = lightTextColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                BorderWidth = 1
            };
            btnsub1.Clicked += btnsub1_Clicked;
            Grid.SetRow(btnsub1, 0);
            Grid.SetColumn(btnsub1, 0);
            MainGridsub.Children.Add(btnsub1);

            btnsub2 = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 10,
                FontAttributes = FontAttributes.Bold,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 10),
                BackgroundColor = tileColor,
                ImageSource = new FileImageSource { File = "iconsekiz.png" },
                WidthRequest = 90,
                TextColor = lightTextColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                BorderWidth = 1
            };
            btnsub2.Clicked += btnsub2_Clicked;
            Grid.SetRow(btnsub2, 0);
            Grid.SetColumn(btnsub2, 1);
            MainGridsub.Children.Add(btnsub2);

            btn3sub = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 10,
                FontAttributes = FontAttributes.Bold,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 10),
                BackgroundColor = tileColor,
                ImageSource = new FileImageSource { File = "icondokuz.png" },
                WidthRequest = 90,
                TextColor = lightTextColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                BorderWidth = 1
            };
            btn3sub.Clicked += btn3sub_Clicked;
            Grid.SetRow(btn3sub, 0);
            Grid.SetColumn(btn3sub, 2);
            MainGridsub.Children.Add(btn3sub);

            btn4sub = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 10,
                FontAttributes = FontAttributes.Bold,
                ContentLayout = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Top, 10),
                BackgroundColor = tileColor,
                WidthRequest = 90,
                ImageSource = new FileImageSource { File = "iconon.png" },
                TextColor = lightTextColor,
                BorderColor = Color.DarkGoldenrod,
                CornerRadius = 5,
                BorderWidth = 1
            };
            btn4sub.Clicked += btn4sub_Clicked;
            Grid.SetRow(btn4sub, 0);
            Grid.SetColumn(btn4sub, 3);
            MainGridsub.Children.Add(btn4sub);

            var underOverLabel = new Label
            {
                Text = AppResources.ITEMSPAGE_ALTUST_SAYFASI,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 10,
                TextColor = lightTextColor
            };
            Grid.SetRow(underOverLabel, 1);
            Grid.SetColumn(underOverLabel, 0);
            MainGridsub.Children.Add(underOverLabel);

            var valuableOddsLabel = new Label
            {
                Text = AppResources.ITEMSPAGE_DEGERLI_ORANLAR,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 9,
                TextColor = lightTextColor
            };
            Grid.SetRow(valuableOddsLabel, 1);
            Grid.SetColumn(valuableOddsLabel, 1);
            MainGridsub.Children.Add(valuableOddsLabel);

            var europeTopListLabel = new Label
            {
                Text = AppResources.ITEMSPAGE_AVRUPA_TOP_LIST,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 9,
                TextColor = lightTextColor
            };
            Grid.SetRow(europeTopListLabel, 1);
            Grid.SetColumn(europeTopListLabel, 2);
            MainGridsub.Children.Add(europeTopListLabel);

            var droppingOddsLabel = new Label
            {
                Text = AppResources.ITEMSPAGE_ORANI_DUSENLER,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 9,
                TextColor = lightTextColor
            };
            Grid.SetRow(droppingOddsLabel, 1);
            Grid.SetColumn(droppingOddsLabel, 3);
            MainGridsub.Children.Add(droppingOddsLabel);

            subLayout.Children.Add(MainGridsub);
            mainLayout.Children.Add(subLayout);

            // Banner
            var bannerLayout = new StackLayout
            {
                HeightRequest = 80,
                WidthRequest = 550,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(bannerLayout, 4);
            BottomGrid = new Grid { Margin = new Thickness(5, 5, 5, 5) };
            BottomGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80) });
            BottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.99, GridUnitType.Star) });
            var bannerImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Source = "https://media.example/bannernoillegal.png",
                Aspect = Aspect.AspectFit
            };
            var bannerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            bannerTap.Tapped += TapGestureRecognizer_Tapped_2;
            bannerImage.GestureRecognizers.Add(bannerTap);
            BottomGrid.Children.Add(bannerImage);
            bannerLayout.Children.Add(BottomGrid);
            mainLayout.Children.Add(bannerLayout);

            scrollView.Content = mainLayout;
            Content = scrollView;
        }
    }
}
