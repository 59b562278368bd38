/*
 * Sets up the basketball league page. The parameterless constructor builds the XAML view, gives
 * its four lists their item templates and, for non-premium users, creates the banner grid. The
 * overload then stores the season id, shows the name and flag, and calls GetData. Because only
 * CizdirBanner creates banner_container, code that touches it checks for null.
 */
using jalraren.Resources;
using Newtonsoft.Json;
using Plugin.MtAdmob;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballLeagues : ContentPage
    {
        /// <summary>
        /// Stays null unless CizdirBanner has run, so it is null for premium users.
        /// </summary>
        Grid banner_container;
        public NewBasketballLeagues()
        {
            InitializeComponent();
            // FixtureRow gets this page as root, so each fixture row it builds can refer back to
            // the page.
            matches.ItemTemplate = new DataTemplate(new FixtureRow { root = this }.LoadDataTemplate);
            estimatematchlist.ItemTemplate = new DataTemplate(CreateMatchCell);
            estimatematchlist.GroupHeaderTemplate = CreateRoundTemplate();
            CouponCollectionView.ItemTemplate = CreateLeagueScoreTemplate();
            lstStandingColor.ItemTemplate = CreateStatusItemTemplate();

            if (Settings.Premium == false)
                CizdirBanner();
            else if (banner_container != null)
                banner_container.IsVisible = false;
        }

        /// <summary>
        /// The league centre of one season: leagueId is the season number, flag the league's
        /// picture.
        /// </summary>
        public NewBasketballLeagues(string leagueId, string flag, string name, bool modal) : this()
        {
            // Chained to this(), so templates and banner are already set when GetData runs below,
            // after leaguid.
            leaguid = leagueId;
            Title = name;
            imgLeagueFlag.Source = flag;
            lblLeagueName.Text = name;
            GetData();
        }

        public void CizdirBanner()
        {
            // The ad is requested only when App.pageBanner is true, but the grid is created either
            // way.
            if (App.pageBanner == true)
            {
                CrossMtAdmob.Current.LoadBanner(Strings.banner);
            }
            // Top padding is 15 when App.screenHeight is above 1200 (e.g. 1334) and 10 otherwise
            // (e.g. 1200 itself).
            banner_container = new Grid
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(0, App.screenHeight > 1200 ? 15 : 10, 0, 5)
            };
        }

        /// <summary>
        /// Hides the banner if one was created and does nothing otherwise.
        /// </summary>
        public void CizdirBannerNoAds()
        {
            if (banner_container != null)
                banner_container.IsVisible = false;
        }

        /// <summary>
        /// Builds each row of the standing colour key: a colour strip bound to BgColor beside a
        /// Status label.
        /// </summary>
        private DataTemplate CreateStatusItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                // The star widths give the colour strip 5% of the row and the text 95%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.95, GridUnitType.Star) });

                var marker = new Label
                {
                    FontFamily = "FontRobotoB",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                marker.SetBinding(VisualElement.BackgroundColorProperty, "BgColor");
                Grid.SetRow(marker, 0);
                Grid.SetColumn(marker, 0);
                grid.Children.Add(marker);

                var status = new Label
                {
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 12,
                    TextColor = Color.Black,
                    Margin = new Thickness(0, 0, 0, 5),
                    BackgroundColor = Color.Transparent
                };
                status.SetBinding(Label.TextProperty, "Status");
                Grid.SetRow(status, 0);
                Grid.SetColumn(status, 1);
                grid.Children.Add(status);

                var stack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                stack.Children.Add(grid);

                return new ViewCell { View = stack };
            });
        }
    }
}
