/*
 * Builds the EURO 2020 league screen. A row of five tab buttons in a horizontal scroll view
 * chooses which of five panels is visible, and three more buttons switch the standings list
 * between the overall, home and away tables. The constructor sets font sizes per platform and
 * makes puanbtn the current tab, or moves to the news tab when asked. It then starts GetData,
 * which loads the news and then the league data, one after another. Button_Clicked needs lastbtn
 * to hold the selected tab and needs each tab button to sit in a Frame that is a direct child of
 * btnlayout.
 */
using System;
using System.Globalization;
using System.Net.Http;
using static jalraren.Models.NewGroupedMatchModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jalraren.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using jalraren.Resources;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using jalraren.Models.LeagueGroups;
using static jalraren.Models.SchuldeSoccer;
using static jalraren.Models.SeasonTables;

namespace jalraren.Views
{
    /// <summary>
    /// The league centre (LeaguesPage) of EURO 2020 with a news tab: the lists, the loaders and the
    /// handlers it shares with LeaguesPage are LeaguesPage's.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Euro2020Page : LeaguesPage
    {
        public int eroundnumber, eroundnumberstatic;
        public ObservableCollection<NewsListModel> NewsList { get;  }


        RootSchulde fixturone { get; set; }
        RootSchulde fixturtwo { get; set; }


        Button lastbtn;
        PickerPopup pickerview;
        public bool first = true;
        public Euro2020Page(string LeagueId, Boolean news)
        {
            // GetData reads leaguid, so leaguid must be set before GetData is called at the end of
            // the constructor.
            leaguid = LeagueId;
            InitializeComponent();
            UseLeagueControls();
            // The standings row is this page's own (Euro2020Page.StandingsRowTemplate); the other lists keep
            // LeaguesPage's rows.
            CouponCollectionView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            NewsList = new ObservableCollection<NewsListModel>();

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
            // Button_Clicked reads lastbtn.Id and lastbtn.Parent, so lastbtn must be set before
            // the news switch below.
            lastbtn = puanbtn;

            if (news)
            {
                // The call simulates a tap on the news tab. Because lastbtn is puanbtn at this
                // point, the selection moves from puanbtn's frame to haberbtn's frame and only
                // NewsTab stays visible.
                Button_Clicked(haberbtn, new EventArgs());
            }

            typepicker.ItemsSource = istatistcsname;
            this.openbuttonstyle();
            GetData();
            UILanguangeSettings();
        }

        public void UILanguangeSettings()
        {
            // Each widened pair is a button and its Frame, and each gets 50 more. btnlayout grows
            // by 100, the sum of the two, so its WidthRequest still matches its content.
            // Button_Clicked uses that width to clamp the scroll position.
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                puanbtn.WidthRequest = puanbtn.WidthRequest + 50;
                puanfrm.WidthRequest = puanfrm.WidthRequest + 50;
                fiksturbtn.WidthRequest = fiksturbtn.WidthRequest + 50;
                fiksturfrm.WidthRequest = fiksturfrm.WidthRequest + 50;
                btnlayout.WidthRequest = btnlayout.WidthRequest + 100;
            }
            else if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                puanbtn.WidthRequest = puanbtn.WidthRequest + 50;
                puanfrm.WidthRequest = puanfrm.WidthRequest + 50;
                tahminbtn.WidthRequest = tahminbtn.WidthRequest + 50;
                tahminfrm.WidthRequest = tahminfrm.WidthRequest + 50;
                btnlayout.WidthRequest = btnlayout.WidthRequest + 100;
            }
        }
        /// <summary>
        /// This method is not awaited by the constructor, so it runs until GetNews first yields and
        /// the constructor then finishes. Each load awaits the previous one, so a slow or failing
        /// news request delays the tables, stats, schedule and predictions.
        /// </summary>
        private async void GetData()
        {
            await GetNews();
            await ExecutePointTableCommand(leaguid, 0, 0);
            await ExecutePlayerStats(leaguid);
            await ExecuteScheduleCommand(leaguid, order);
            await GetPrediction(leaguid, order);
        }

        private async Task GetNews()
        {
            try
            {
                HttpClient newsGetter = new HttpClient();
                // The whole response is read as a string and then deserialized. Any network or
                // parse error goes to the catch below, which leaves NewsList as it was.
                RootNewList rootnewlist = JsonConvert.DeserializeObject<RootNewList>(await newsGetter.GetStringAsync("https://api.sportsnews.example/api/News/Type/" + 1));
                // An empty or null result leaves newslist without an ItemsSource.
                if (rootnewlist != null && rootnewlist.Value.NewsList.Count != 0)
                {
                    foreach (NewsListModel CurrentNews in rootnewlist.Value.NewsList)
                    {
                        // Each item becomes a new NewsListModel. The source's NewsSubBanner fills
                        // NewsMainBanner, and NewsDetail holds the creation date in dd/MM/yyyy
                        // form, for example 11/06/2021.
                        NewsListModel clone = new NewsListModel
                        {
                            Id = CurrentNews.Id,
                            NewsHeader = CurrentNews.NewsHeader,
                            NewsMainBanner = CurrentNews.NewsSubBanner,
                            NewsDetail = CurrentNews.NewsCreateDate.ToString("dd/MM/yyyy")
                        };
                        NewsList.Add(clone);
                    }
                    // NewsList is an ObservableCollection, so items added later would also appear
                    // in the list.
                    newslist.ItemsSource = NewsList;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// These are the same styles btnAll_Clicked applies: the overall standings button starts
        /// out highlighted, and home and away start out plain.
        /// </summary>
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
            Button btn = sender as Button;
            // A tap on the tab that is already selected does nothing, so the scroll position and
            // the panels stay unchanged.
            if (btn.Id != lastbtn.Id)
            {
                Frame lastfrm = lastbtn.Parent as Frame;

                lastfrm.BackgroundColor = Color.Transparent;
                lastbtn.TextColor = Color.Black;
                Frame currentfrm = btn.Parent as Frame;

                currentfrm.BackgroundColor = Color.FromHex("#009bb4");
                btn.TextColor = Color.FromHex("#009bb4");

                // The indexes are those of the Frames in btnlayout, not of the buttons. The
                // distance between them is used to estimate how far to scroll.
                int currentindex = btnlayout.Children.IndexOf(currentfrm);

                int lastindex = btnlayout.Children.IndexOf(lastfrm);


                double screenwidth = Application.Current.MainPage.Width;
                // Each tab step counts as 75 units. For example, with ScrollX 0, a move from index
                // 1 to index 3 gives 150. If the screen is 360 wide and btnlayout is 450, 150 +
                // 360 > 450, so the position is clamped to 90.
                double position = scrollbar.ScrollX + (75 * (currentindex - lastindex));

                if (position + screenwidth > btnlayout.WidthRequest)
                {
                    position = btnlayout.WidthRequest - screenwidth;
                }

                // A move to the left past the start, such as ScrollX 0 going from index 2 to 0,
                // gives −150 and is clamped to 0.
                if (position < 0)
                {
                    position = 0;
                }
                // The scroll is not awaited, so the animation runs while the panels switch below.
                scrollbar.ScrollToAsync(position, 0, true);

                // All panels are hidden first, then only the panel for the tapped button is shown,
                // so at most one is visible at a time.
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

                // The tapped button is remembered, so the next tap can clear its highlight and
                // measure the distance from it.
                lastbtn = btn;
            }
        }

        async void btnAll_Clicked(System.Object sender, System.EventArgs e)
        {
            // The highlighted frame gets radius 5, padding 2, a teal outline and a light-gray
            // button. The other two get padding 0, a black outline and a white button.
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

        /// <summary>
        /// The home and away standings, in this page's colours (those of btnAll_Clicked).
        /// </summary>
        async void btnHome_Clicked(System.Object sender, System.EventArgs e)
        {
            // The list swaps to the home table, using the same highlight pattern as
            // btnAll_Clicked, with home as the selected choice.
            CouponCollectionView.ItemsSource = BSeasonTableHome;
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

        async void btnAway_Clicked(System.Object sender, System.EventArgs e)
        {
            // The list swaps to the away table, and away gets the highlight while overall and home
            // get the plain style.
            CouponCollectionView.ItemsSource = BSeasonTableAway;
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
