/*
 * Builds a league standings page entirely in code as a two-row grid. The top row has a background
 * image, the league flag, the bound league name, a hidden group picker, three tab buttons and
 * column headings. The lower row has the standings CollectionView and a hidden panel with an error
 * text and a banner. The league name binds to "LeagueName" and the list to "BSeasonTable" on the
 * page's BindingContext. Each row template comes from a loader object whose LoadDataTemplate
 * method is handed to a DataTemplate.
 */
using System;
using Xamarin.Forms;
using System.Net.Http;
using FFImageLoading;
using jalraren.Models;
using jalraren.Resources;
using jalraren.ViewModels;
using static jalraren.Models.SeasonTables;

namespace jalraren.Views
{
    public partial class SoccerLeagueTable : ContentPage
    {
        // The named controls of the layout InitializeComponent builds.
        private Image imgLeagueFlag;
        private Label lblLeagueName;
        private Picker pckGruplar;
        private StackLayout btnlayout;
        private Button btnAll;
        private Button btnHome;
        private Button btnAway;
        private Frame frmgeneral;
        private Frame frmhome;
        private Frame frmaway;
        private StackLayout header;
        private CollectionView standingsList;
        private ListView lvStandingStatus;
        private StackLayout teamAdversite;

        public SoccerLeagueTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The standings list's row template: the StandingRow class (SoccerLeagueTable.StandingRowTemplate).
        /// </summary>
        private sealed class SeasonTableTemplateLoader
        {
            internal object[] parentValues;
            internal SoccerLeagueTable root;

            internal object LoadDataTemplate()
            {
                // A new StandingRow is made for every cell built, and each one is given this page
                // as its root.
                return new StandingRow { root = root }.LoadDataTemplate();
            }
        }

        /// <summary>
        /// The legend's row template: the legend row of LeaguesPage.
        /// </summary>
        private sealed class StandingStatusTemplateLoader
        {
            internal object[] parentValues;
            internal SoccerLeagueTable root;

            internal object LoadDataTemplate()
            {
                // CreateContent is called once per cell, so every legend row gets its own views.
                return LeaguesPage.CreateStatusLegendTemplate().CreateContent();
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // If the tapped view's BindingContext is not a BasicSeasonTableLast, this cast throws.
            var standingRow = (BasicSeasonTableLast)((View)sender).BindingContext;
            await Navigation.PushAsync(new TeamDetailsPage(new TeamDetailsView(standingRow)));
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.sportsfeed.example/socialmedia.html"));
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Tapping anywhere on the group row, including the arrow image, moves focus to the
            // picker.
            pckGruplar.Focus();
        }

        // No code opens this page and it loads nothing: its only table is the BindingContext's
        // BSeasonTable, so the group picker and the all/home/away buttons have nothing to switch.
        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnAll_Clicked(object sender, EventArgs e)
        {
        }

        private void btnHome_Clicked(object sender, EventArgs e)
        {
        }

        private void btnAway_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the whole page in code; header controls share row 0 with the background image,
        /// the list and banner share row 1.
        /// </summary>
        private void InitializeComponent()
        {
            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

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
            rootGrid.Children.Add(topBackground);

            var headerGrid = new Grid();
            Grid.SetRow(headerGrid, 0);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 100 });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 35 });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 25 });

            // League flag
            imgLeagueFlag = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 100
            };
            var flagView = new ContentView
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = imgLeagueFlag
            };
            var flagRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            flagRow.Children.Add(flagView);
            var flagLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill
            };
            Grid.SetRow(flagLayout, 0);
            flagLayout.Children.Add(flagRow);
            headerGrid.Children.Add(flagLayout);

            // League name
            lblLeagueName = new Label
            {
                FontFamily = "FontRobotoB",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center
            };
            lblLeagueName.SetBinding(Label.TextProperty, "LeagueName");
            lblLeagueName.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            var nameView = new ContentView
            {
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = lblLeagueName
            };
            var nameRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            nameRow.Children.Add(nameView);
            var nameLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Spacing = 5,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(nameLayout, 1);
            nameLayout.Children.Add(nameRow);
            headerGrid.Children.Add(nameLayout);

            // Group picker
            var groupLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                IsVisible = false,
                Padding = new Thickness(5, 0, 5, 0),
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 120
            };
            Grid.SetRow(groupLayout, 2);
            var groupTap = new TapGestureRecognizer();
            groupTap.Tapped += TapGestureRecognizer_Tapped_2;
            groupLayout.GestureRecognizers.Add(groupTap);
            pckGruplar = new Picker
            {
                Title = "Gruplar",
                BackgroundColor = Color.Transparent,
                TextColor = Color.Goldenrod,
                TitleColor = Color.Goldenrod,
                WidthRequest = 100,
                HorizontalTextAlignment = TextAlignment.Center,
                ItemDisplayBinding = new Binding("Name"),
                FontFamily = "FontRoboto",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Center
            };
            pckGruplar.SetBinding(Picker.SelectedItemProperty, "Id");
            pckGruplar.SelectedIndexChanged += Picker_SelectedIndexChanged;
            groupLayout.Children.Add(pckGruplar);
            groupLayout.Children.Add(new Image
            {
                Source = "pickergoldarrow.png",
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 15
            });
            headerGrid.Children.Add(groupLayout);

            // Overall / home / away buttons
            Button CreateTabButton(string text, EventHandler clicked)
            {
                var button = new Button
                {
                    FontFamily = "FontRobotoM",
                    Text = text,
                    WidthRequest = 250,
                    Margin = new Thickness(0, 0, 0, 0),
                    FontSize = 11,
                    BackgroundColor = Color.Black,
                    HeightRequest = 40,
                    TextColor = Color.White
                };
                button.Clicked += clicked;
                return button;
            }

            Frame CreateTabFrame(Button button, int column)
            {
                var frame = new Frame
                {
                    Padding = new Thickness(1),
                    Margin = new Thickness(0, 0, 0, 0),
                    CornerRadius = 5,
                    BorderColor = Color.DarkGoldenrod,
                    Content = button
                };
                Grid.SetRow(frame, 0);
                Grid.SetColumn(frame, column);
                return frame;
            }

            btnlayout = new StackLayout { Margin = new Thickness(5, 5, 5, 0) };
            Grid.SetRow(btnlayout, 3);
            var buttonGrid = new Grid();
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            btnAll = CreateTabButton(AppResources.GENEL, btnAll_Clicked);
            frmgeneral = CreateTabFrame(btnAll, 0);
            buttonGrid.Children.Add(frmgeneral);
            btnHome = CreateTabButton(AppResources.IC_SAHA, btnHome_Clicked);
            frmhome = CreateTabFrame(btnHome, 1);
            buttonGrid.Children.Add(frmhome);
            btnAway = CreateTabButton(AppResources.DIS_SAHA, btnAway_Clicked);
            frmaway = CreateTabFrame(btnAway, 2);
            buttonGrid.Children.Add(frmaway);
            btnlayout.Children.Add(buttonGrid);
            headerGrid.Children.Add(btnlayout);

            // Table column headers
            Label CreateHeaderLabel(string text, int column, LayoutOptions horizontalOptions, bool bold)
            {
                var label = new Label
                {
                    FontFamily = "FontRobotoM",
                    TextColor = Color.White,
                    HorizontalOptions = horizontalOptions,
                    Text = text,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = 12
                };
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                if (bold)
                    label.FontAttributes = FontAttributes.Bold;
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                return label;
            }

            header = new StackLayout();
            Grid.SetRow(header, 4);
            var columnsGrid = new Grid();
            double[] columnWidths = { 0.04, 0.05, 0.29, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 0.05, 0.04 };
            foreach (var width in columnWidths)
                columnsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            columnsGrid.Children.Add(CreateHeaderLabel("#", 0, LayoutOptions.CenterAndExpand, true));
            columnsGrid.Children.Add(CreateHeaderLabel("", 1, LayoutOptions.CenterAndExpand, true));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.TAKIM, 2, LayoutOptions.Start, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.O_OYNADIĞI, 3, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.G_GALIBIYET, 4, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.B_BERABERLIK, 5, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.M_MAGLUBIYET, 6, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.A_ATTIGI_GOL, 7, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.Y_YEDIGI_GOL, 8, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.AV_AVERAJ, 9, LayoutOptions.CenterAndExpand, false));
            columnsGrid.Children.Add(CreateHeaderLabel(AppResources.P_PUAN, 10, LayoutOptions.CenterAndExpand, true));
            var columnsView = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = columnsGrid
            };
            var columnsRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            columnsRow.Children.Add(columnsView);
            header.Children.Add(columnsRow);
            headerGrid.Children.Add(header);

            rootGrid.Children.Add(headerGrid);

            // Standings list
            standingsList = new CollectionView
            {
                BackgroundColor = Color.GhostWhite,
                Margin = new Thickness(0)
            };
            Grid.SetRow(standingsList, 1);
            standingsList.SetBinding(ItemsView.ItemsSourceProperty, "BSeasonTable");
            var seasonTableLoader = new SeasonTableTemplateLoader();
            var seasonTableTemplate = new DataTemplate(seasonTableLoader.LoadDataTemplate);
            seasonTableLoader.parentValues = new object[] { seasonTableTemplate, standingsList, rootGrid, this };
            seasonTableLoader.root = this;
            standingsList.ItemTemplate = seasonTableTemplate;

            var footerLayout = new StackLayout { BackgroundColor = Color.Transparent };
            lvStandingStatus = new ListView
            {
                HasUnevenRows = true,
                IsRefreshing = false,
                SeparatorVisibility = SeparatorVisibility.None,
                Margin = new Thickness(7, 15),
                VerticalOptions = LayoutOptions.Start,
                SelectionMode = ListViewSelectionMode.None,
                IsVisible = false,
                BackgroundColor = Color.Transparent
            };
            var standingStatusLoader = new StandingStatusTemplateLoader();
            var standingStatusTemplate = new DataTemplate(standingStatusLoader.LoadDataTemplate);
            standingStatusLoader.parentValues = new object[] { standingStatusTemplate, lvStandingStatus, footerLayout, standingsList, rootGrid, this };
            standingStatusLoader.root = this;
            lvStandingStatus.ItemTemplate = standingStatusTemplate;
            footerLayout.Children.Add(lvStandingStatus);
            standingsList.Footer = footerLayout;
            rootGrid.Children.Add(standingsList);

            // No standings available
            teamAdversite = new StackLayout
            {
                Margin = new Thickness(10, 25, 10, 10),
                BackgroundColor = Color.GhostWhite,
                IsVisible = false,
                Spacing = 0
            };
            Grid.SetRow(teamAdversite, 1);
            var errorLayout = new StackLayout();
            errorLayout.Children.Add(new Label
            {
                Text = AppResources.PUAN_DURUMU_ERROR,
                FontFamily = "FontRobotoR",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black,
                Margin = new Thickness(0, 0, 0, 25)
            });
            var bannerImage = new Image
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 250,
                Source = ImageSource.FromUri(new Uri("https://media.sportsfeed.example/generalbanner.jpeg"))
            };
            var bannerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            bannerTap.Tapped += TapGestureRecognizer_Tapped_1;
            bannerImage.GestureRecognizers.Add(bannerTap);
            errorLayout.Children.Add(bannerImage);
            teamAdversite.Children.Add(errorLayout);
            rootGrid.Children.Add(teamAdversite);

            Content = rootGrid;
        }
    }
}
