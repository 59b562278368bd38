/*
 * Builds the EURO 2020 league page on top of the inherited league page. The constructor gives it
 * its own row templates and sizes the tab buttons by platform and UI culture. It then starts
 * GetData, which loads news, standings, player stats, fixtures and predictions one after another.
 * The tab buttons each sit in a Frame inside btnlayout, and lastbtn holds the selected one.
 * Button_Clicked moves the highlight from lastbtn to the tapped button, scrolls the strip and
 * shows the matching panel. Three standings buttons switch CouponCollectionView between the
 * overall, home and away tables and restyle their frames.
 */
using jalraren.Models;
using jalraren.Models.LeagueGroups;
using static jalraren.Models.NewGroupedMatchModel;
using static jalraren.Models.SchuldeSoccer;
using static jalraren.Models.SeasonTables;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    /// <summary>
    /// Euro2020Page opened from a match list's league header: the league centre (LeaguesPage) of
    /// EURO 2020 with a news tab. The lists, the loaders and the handlers it shares with LeaguesPage
    /// are LeaguesPage's.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Euro2020LeftPage : LeaguesPage
    {
        /// <summary>
        /// Filled by GetNews and bound to newslist only when the response has at least one item.
        /// </summary>
        public ObservableCollection<NewsListModel> NewsList { get; }
        RootSchulde fixturone { get; set; }
        RootSchulde fixturtwo { get; set; }
        public int eroundnumber;
        public int eroundnumberstatic;
        /// <summary>
        /// The selected tab button. It starts as puanbtn, so the standings panel is treated as the
        /// open one when the page appears.
        /// </summary>
        Button lastbtn;
        PickerPopup pickerview;
        public bool first = true;
        public Euro2020LeftPage(string LeagueId)
        {
            // Must be set before GetData runs, because every loader takes leaguid.
            leaguid = LeagueId;
            InitializeComponent();
            UseLeagueControls();
            // This page has row layouts of its own (Euro2020LeftPage's row template pieces).
            CouponCollectionView.ItemTemplate = new DataTemplate(new StandingRow { root = this }.LoadDataTemplate);
            lvStandingStatus.ItemTemplate = CreateStatusItemTemplate();
            matches.ItemTemplate = CreateMatchItemTemplate();
            PlayerTable.ItemTemplate = CreateStandingRowTemplate();
            estimatematchlist.GroupHeaderTemplate = CreateRoundHeaderTemplate();
            estimatematchlist.ItemTemplate = CreateMatchTemplate();
            newslist.ItemTemplate = new DataTemplate(new NewsRow { root = this }.LoadDataTemplate);
            // The back button title comes from the app's resource strings, so it follows the UI
            // language.
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            NewsList = new ObservableCollection<NewsListModel>();

            // Tab text is 12 on iOS and 11 on Android; any other platform keeps the size from
            // XAML.
            if (Device.RuntimePlatform == "iOS")
            {
                fiksturbtn.FontSize = 12;
                golbtn.FontSize = 12;
                tahminbtn.FontSize = 12;
                puanbtn.FontSize = 12;
                haberbtn.FontSize = 12;
            }
            if (Device.RuntimePlatform == "Android")
            {
                fiksturbtn.FontSize = 11;
                golbtn.FontSize = 11;
                tahminbtn.FontSize = 11;
                puanbtn.FontSize = 11;
                haberbtn.FontSize = 11;
            }
            this.Title = "EURO 2020";
            lastbtn = puanbtn;
            // The picker lists the inherited istatistcsname entries.
            typepicker.ItemsSource = istatistcsname;
            // Styles the overall button as selected at start, the same look btnAll_Clicked sets,
            // without touching ItemsSource.
            openbuttonstyle();
            // GetData is async void, so the constructor does not wait for it; the page shows first
            // and the data arrives later.
            this.GetData();
            UILanguangeSettings();
        }

        /// <summary>
        /// Widens two tabs and their frames by 50 each and btnlayout by their sum, 100.
        /// Button_Clicked clamps scrolling against btnlayout.WidthRequest, so that width must keep
        /// pace with the tabs.
        /// </summary>
        public void UILanguangeSettings()
        {
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                puanbtn.WidthRequest += 50;
                puanfrm.WidthRequest += 50;
                fiksturbtn.WidthRequest += 50;
                fiksturfrm.WidthRequest += 50;
                btnlayout.WidthRequest += 100;
            }
            else if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                puanbtn.WidthRequest += 50;
                puanfrm.WidthRequest += 50;
                tahminbtn.WidthRequest += 50;
                tahminfrm.WidthRequest += 50;
                btnlayout.WidthRequest += 100;
            }
        }
        /// <summary>
        /// Each loader waits for the one before it. The schedule and prediction calls need order,
        /// which is only known once the point table has loaded.
        /// </summary>
        private async void GetData()
        {
            await GetNews();
            await ExecutePointTableCommand(leaguid, 0, 0);
            await ExecutePlayerStats(leaguid);
            // order is the stage of the first group, set by ExecutePointTableCommand.
            await ExecuteScheduleCommand(leaguid, order);
            await GetPrediction(leaguid, order);
        }

        private async Task GetNews()
        {
            // Any failure, from the network call or from deserialising, is caught and ignored,
            // which leaves the news tab empty.
            try
            {
                HttpClient httpclient = new HttpClient();
                var response = await httpclient.GetStringAsync("https://api.sportsnews.example/api/News/Type/1");
                Models.RootNewList values = JsonConvert.DeserializeObject<Models.RootNewList>(response);
                // A null Value or NewsList throws here and lands in the empty catch.
                if (values != null && values.Value.NewsList.Count != 0)
                {
                    foreach (var item in values.Value.NewsList)
                    {
                        NewsListModel model = new NewsListModel()
                        {
                            Id = item.Id,
                            NewsHeader = item.NewsHeader,
                            NewsMainBanner = item.NewsSubBanner,
                            NewsDetail = item.NewsCreateDate.ToString("dd/MM/yyyy")
                        };
                        NewsList.Add(model);
                    }
                    // Bound after the loop; later changes to the ObservableCollection still reach
                    // the list.
                    newslist.ItemsSource = NewsList;
                }
            }
            catch (Exception)
            {

            }
        }

        private void openbuttonstyle()
        {
            frmgeneral.CornerRadius = 5;
            frmgeneral.Padding = new Thickness(2, 2, 2, 2);
            frmgeneral.OutlineColor = Color.FromHex("#009bb4");
            btnAll.BackgroundColor = Color.LightGray;
            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.White;
            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.White;
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // Tapping the tab that is already selected does nothing.
            if (btn.Id != lastbtn.Id)
            {
                // Each tab button must be the direct child of a Frame in btnlayout; the frames'
                // indexes in btnlayout drive the scroll.
                Frame lastfrm = lastbtn.Parent as Frame;
                lastfrm.BackgroundColor = Color.Transparent;
                lastbtn.TextColor = Color.Black;
                Frame selectedFrame = btn.Parent as Frame;
                selectedFrame.BackgroundColor = Color.FromHex("#009bb4");
                btn.TextColor = Color.FromHex("#009bb4");
                var selectedIndex = btnlayout.Children.IndexOf(selectedFrame);
                var lastIndex = btnlayout.Children.IndexOf(lastfrm);
                var pageWidth = Application.Current.MainPage.Width;

                // Moves 75 units per tab step. For example, going from index 0 to index 3 with
                // ScrollX 0 gives a target of 225.
                var scrollTarget = scrollbar.ScrollX + 75 * (selectedIndex - lastIndex);

                // Keeps the right edge inside the strip. With WidthRequest 600 and page width 400,
                // a target of 225 gives 625, so it is cut to 200.
                if (scrollTarget + pageWidth > btnlayout.WidthRequest)
                {
                    scrollTarget = btnlayout.WidthRequest - pageWidth;
                }

                // Runs after the right-edge clamp, so a strip narrower than the page always
                // scrolls to 0.
                if (scrollTarget < 0)
                {
                    scrollTarget = 0;
                }
                // Not awaited, so the panels switch while the scroll animates.
                scrollbar.ScrollToAsync(scrollTarget, 0, true);
                // All five panels are hidden, then the one matching the button is shown; a button
                // that matches none leaves every panel hidden.
                PointTable.IsVisible = false;
                FiksturTable.IsVisible = false;
                StatisticsTab.IsVisible = false;
                EstimateTab.IsVisible = false;
                NewsTab.IsVisible = false;

                if (btn.Id == puanbtn.Id)
                {
                    PointTable.IsVisible = true;
                }
                if (btn.Id == fiksturbtn.Id)
                {
                    FiksturTable.IsVisible = true;
                }
                if (btn.Id == golbtn.Id)
                {
                    StatisticsTab.IsVisible = true;
                }
                if (btn.Id == tahminbtn.Id)
                {
                    EstimateTab.IsVisible = true;
                }
                if (btn.Id == haberbtn.Id)
                {
                    NewsTab.IsVisible = true;
                }
                // Remembered so the next tap can clear this button's highlight.
                lastbtn = btn;
            }
        }
        /// <summary>
        /// The chosen frame gets corner radius 5, padding 2 and the accent outline, with a light
        /// gray button. The other two get padding 0, a black outline and a white button.
        /// </summary>
        async void btnAll_Clicked(object sender, EventArgs e)
        {
            CouponCollectionView.ItemsSource = BSeasonTable;
            frmgeneral.CornerRadius = 5;
            frmgeneral.Padding = new Thickness(2, 2, 2, 2);
            frmgeneral.OutlineColor = Color.FromHex("#009bb4");
            btnAll.BackgroundColor = Color.LightGray;
            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.White;
            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.White;
        }
        async void btnHome_Clicked(object sender, EventArgs e)
        {
            // The home standings, in the colours of btnAll_Clicked.
            CouponCollectionView.ItemsSource = BSeasonTableHome;
            // The other frames' CornerRadius is left unchanged; only padding, outline and
            // background mark them as unselected.
            frmhome.CornerRadius = 5;
            frmhome.Padding = new Thickness(2, 2, 2, 2);
            frmhome.OutlineColor = Color.FromHex("#009bb4");
            btnHome.BackgroundColor = Color.LightGray;
            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.White;
            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.White;
        }
        async void btnAway_Clicked(object sender, EventArgs e)
        {
            // The away standings, in the colours of btnAll_Clicked.
            CouponCollectionView.ItemsSource = BSeasonTableAway;
            // Same pattern for away: this frame takes the selected look and the other two are
            // reset.
            frmaway.CornerRadius = 5;
            frmaway.Padding = new Thickness(2, 2, 2, 2);
            frmaway.OutlineColor = Color.FromHex("#009bb4");
            btnAway.BackgroundColor = Color.LightGray;
            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.White;
            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.White;
        }
    }
}
