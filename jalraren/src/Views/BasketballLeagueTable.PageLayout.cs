/*
 * Builds the basketball standings page in code: a title bar with a home button, a header with
 * flag, bound league name, hidden group picker, filter buttons and column headings, then a list
 * bound to BSeasonTable, and a bottom banner.
 */
using jalraren.Resources;
using Lottie.Forms;
using System;
using Uri = System.Uri;
using Xamarin.Forms;


namespace jalraren.Views
{
    public partial class BasketballLeagueTable : ContentPage
    {

        private AnimationView animation;

        private Grid loginGrid;
        private ImageButton homeButton;
        private Image imgLeagueFlag;
        private Label lblLeagueName;
        private Picker pckGruplar;
        private StackLayout standingselect;
        private StackLayout header;
        private Frame frmgeneral;
        private Frame frmhome;
        private Frame frmaway;
        private Button btnAll;
        private Button btnHome;
        private Button btnAway;
        private CollectionView standingsList;
        /// <summary>
        /// Shares grid row 1 with standingsList and starts hidden; it holds the error text and a
        /// tappable banner image.
        /// </summary>
        private StackLayout teamAdversite;
        private Image banner;

        private void InitializeComponent()
        {
            var titleGrid = new Grid();
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.45, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) });

            var logoLayout = new StackLayout { HorizontalOptions = LayoutOptions.Center };
            Grid.SetColumn(logoLayout, 1);
            logoLayout.Children.Add(new Image { Source = "iconbir.png" });
            titleGrid.Children.Add(logoLayout);

            loginGrid = new Grid { HorizontalOptions = LayoutOptions.End };
            Grid.SetColumn(loginGrid, 2);
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            loginGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

            homeButton = new ImageButton
            {
                Source = "homeiconnew.png",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Aspect = Aspect.AspectFit,
                WidthRequest = 40,
                HeightRequest = 40,
                BackgroundColor = Color.Black
            };
            homeButton.Clicked += authorclose_Clicked_1;
            Grid.SetColumn(homeButton, 1);
            loginGrid.Children.Add(homeButton);
            titleGrid.Children.Add(loginGrid);
            NavigationPage.SetTitleView(this, titleGrid);

            var pageGrid = new Grid { RowSpacing = 0 };
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            var topBackground = new Image
            {
                Source = "authorcoupontopbg.png",
                Margin = new Thickness(0, 0, 0, 0),
                Aspect = Aspect.AspectFill,
                MinimumHeightRequest = 100,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(topBackground, 0);
            Grid.SetColumn(topBackground, 0);
            pageGrid.Children.Add(topBackground);

            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

            var flagLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(flagLayout, 0);
            var flagRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var flagView = new ContentView
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            imgLeagueFlag = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 100
            };
            flagView.Content = imgLeagueFlag;
            flagRow.Children.Add(flagView);
            flagLayout.Children.Add(flagRow);
            headerGrid.Children.Add(flagLayout);

            var leagueNameLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 5,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(leagueNameLayout, 1);
            var leagueNameRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var leagueNameView = new ContentView
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            lblLeagueName = new Label
            {
                FontFamily = "FontRobotoR",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White,
                LineBreakMode = LineBreakMode.NoWrap
            };
            lblLeagueName.SetBinding(Label.TextProperty, "LeagueName");
            lblLeagueName.SetDynamicResource(StyleProperty, "ListItemTextStyle");
            lblLeagueName.FontSize = 20;
            leagueNameView.Content = lblLeagueName;
            leagueNameRow.Children.Add(leagueNameView);
            leagueNameLayout.Children.Add(leagueNameRow);
            headerGrid.Children.Add(leagueNameLayout);

            var pickerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                IsVisible = false,
                Padding = new Thickness(5, 0, 5, 0),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 145
            };
            Grid.SetRow(pickerLayout, 2);
            var pickerTap = new TapGestureRecognizer();
            pickerTap.Tapped += TapGestureRecognizer_Tapped_3;
            pickerLayout.GestureRecognizers.Add(pickerTap);

            pckGruplar = new Picker
            {
                Title = "Gruplar",
                BackgroundColor = Color.Transparent,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Goldenrod,
                TitleColor = Color.Goldenrod,
                WidthRequest = 125,
                HorizontalTextAlignment = TextAlignment.Center,
                ItemDisplayBinding = new Binding("Name")
            };
            pckGruplar.SetBinding(Picker.SelectedItemProperty, "Id");
            pckGruplar.FontFamily = "FontRoboto";
            pckGruplar.FontSize = 15;
            pckGruplar.HorizontalOptions = LayoutOptions.Center;
            pckGruplar.SelectedIndexChanged += Picker_SelectedIndexChanged;
            pickerLayout.Children.Add(pckGruplar);

            var pickerArrow = new Image
            {
                Source = "pickergoldarrow.png",
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 15
            };
            pickerLayout.Children.Add(pickerArrow);
            headerGrid.Children.Add(pickerLayout);

            standingselect = new StackLayout { Margin = new Thickness(5, 5, 5, 0) };
            Grid.SetRow(standingselect, 3);
            var filterGrid = new Grid();
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });

            frmgeneral = new Frame
            {
                Padding = new Thickness(1),
                Margin = new Thickness(0, 0, 0, 0),
                CornerRadius = 5,
                BorderColor = Color.DarkGoldenrod
            };
            Grid.SetRow(frmgeneral, 0);
            Grid.SetColumn(frmgeneral, 0);
            btnAll = new Button
            {
                FontFamily = "FontRobotoR",
                Text = AppResources.GENEL,
                WidthRequest = 250,
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 11,
                BackgroundColor = Color.Black,
                HeightRequest = 33,
                TextColor = Color.White
            };
            btnAll.Clicked += btnAll_Clicked;
            frmgeneral.Content = btnAll;
            filterGrid.Children.Add(frmgeneral);

            frmhome = new Frame
            {
                Padding = new Thickness(1),
                Margin = new Thickness(0, 0, 0, 0),
                CornerRadius = 5,
                BorderColor = Color.DarkGoldenrod
            };
            Grid.SetRow(frmhome, 0);
            Grid.SetColumn(frmhome, 1);
            btnHome = new Button
            {
                FontFamily = "FontRobotoR",
                Text = AppResources.IC_SAHA,
                WidthRequest = 250,
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 11,
                BackgroundColor = Color.Black,
                HeightRequest = 33,
                TextColor = Color.White
            };
            btnHome.Clicked += btnHome_Clicked;
            frmhome.Content = btnHome;
            filterGrid.Children.Add(frmhome);

            frmaway = new Frame
            {
                Padding = new Thickness(1),
                Margin = new Thickness(0, 0, 0, 0),
                CornerRadius = 5,
                BorderColor = Color.DarkGoldenrod
            };
            Grid.SetRow(frmaway, 0);
            Grid.SetColumn(frmaway, 2);
            btnAway = new Button
            {
                FontFamily = "FontRobotoR",
                Text = AppResources.DIS_SAHA,
                WidthRequest = 250,
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 11,
                BackgroundColor = Color.Black,
                HeightRequest = 33,
                TextColor = Color.White
            };
            btnAway.Clicked += btnAway_Clicked;
            frmaway.Content = btnAway;
            filterGrid.Children.Add(frmaway);

            standingselect.Children.Add(filterGrid);
            headerGrid.Children.Add(standingselect);

            header = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(header, 4);
            var headerRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            var headerView = new ContentView
            {
                Padding = new Thickness(5, 0, 5, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var columnsGrid = new Grid();
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.29, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
            columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });

            void AddHeaderLabel(string text, int column, LayoutOptions horizontalOptions, bool bold)
            {
                var label = new Label
                {
                    FontFamily = "FontRobotoM",
                    TextColor = Color.White,
                    HorizontalOptions = horizontalOptions,
                    Text = text,
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.SetDynamicResource(StyleProperty, "ListItemDetailTextStyle");
                label.FontSize = 12;
                if (bold)
                {
                    label.FontAttributes = FontAttributes.Bold;
                }
                columnsGrid.Children.Add(label);
            }

            AddHeaderLabel("#", 0, LayoutOptions.CenterAndExpand, true);
            AddHeaderLabel("", 1, LayoutOptions.CenterAndExpand, true);
            AddHeaderLabel(AppResources.TAKIM, 2, LayoutOptions.Start, false);
            AddHeaderLabel(AppResources.O_OYNADIĞI, 3, LayoutOptions.CenterAndExpand, false);
            AddHeaderLabel(AppResources.G_GALIBIYET, 4, LayoutOptions.CenterAndExpand, false);
            AddHeaderLabel(AppResources.M_MAGLUBIYET, 5, LayoutOptions.CenterAndExpand, false);
            AddHeaderLabel(AppResources.A_ATTIĞI_SAYI, 6, LayoutOptions.CenterAndExpand, false);
            AddHeaderLabel(AppResources.Y_YEDIGI_SAYI, 7, LayoutOptions.CenterAndExpand, false);
            AddHeaderLabel(AppResources.P_PUAN, 8, LayoutOptions.CenterAndExpand, true);

            headerView.Content = columnsGrid;
            headerRow.Children.Add(headerView);
            header.Children.Add(headerRow);
            headerGrid.Children.Add(header);
            pageGrid.Children.Add(headerGrid);

            standingsList = new CollectionView { BackgroundColor = Color.GhostWhite };
            Grid.SetRow(standingsList, 1);
            standingsList.SetBinding(ItemsView.ItemsSourceProperty, "BSeasonTable");
            standingsList.ItemTemplate = CreateLeagueRowTemplate();
            pageGrid.Children.Add(standingsList);

            teamAdversite = new StackLayout
            {
                Margin = new Thickness(10, 25, 10, 10),
                BackgroundColor = Color.GhostWhite,
                IsVisible = false,
                Spacing = 0
            };
            Grid.SetRow(teamAdversite, 1);
            var adversiteContent = new StackLayout();
            var errorLabel = new Label
            {
                Text = AppResources.PUAN_DURUMU_ERROR,
                FontFamily = "FontRobotoR",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                Margin = new Thickness(0, 0, 0, 25)
            };
            adversiteContent.Children.Add(errorLabel);

            var bannerImage = new Image
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 250,
                Source = ImageSource.FromUri(new Uri("https://www.newsportal.example/generalbanner.jpeg"))
            };
            var bannerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            bannerTap.Tapped += TapGestureRecognizer_Tapped_2;
            bannerImage.GestureRecognizers.Add(bannerTap);
            adversiteContent.Children.Add(bannerImage);
            teamAdversite.Children.Add(adversiteContent);
            pageGrid.Children.Add(teamAdversite);

            banner = new Image
            {
                HeightRequest = 50,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(banner, 2);
            pageGrid.Children.Add(banner);

            Content = pageGrid;
        }
    }
}
