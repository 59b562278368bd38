using jalraren.Models;
using jalraren.Models.LeagueGroups;
using jalraren.Models.MatchTeams;
using jalraren.Models.NewGroupedMatchModel;
using jalraren.Models.SeasonTables;
using jalraren.ViewModels.Matches;
using Converter.NewOrderMatch;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Converter.NewOrderMatch.DropDown;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Euro2020LeftPage : ContentPage
    {
        private string leaguid { get; set; }
        public ObservableCollection<NewMatchmodeldetailGroupedX> SchuldeTable { get; set; }
        public ObservableCollection<PlayerStatistics> StatisticsTable { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTableHome { get; set; }
        RootEstimate estimateall { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTableAway { get; set; }
        public ObservableCollection<EstimateGroup> PredictionTable { get; set; }
        public List<EstimateUI> Estimatelist;
        public ObservableCollection<NewsListModel> NewsList { get; }
        public List<CboViewModel> lastLeagueGroups;
        RootSchulde testReturner { get; set; }
        RootPlayerStats playerstats { get; set; }
        RootEstimate estimate { get; set; }
        RootSchulde fixturone { get; set; }
        RootSchulde fixturtwo { get; set; }
        RootSchulde fixturall { get; set; }
        public int order;
        public string groupid;
        public int roundnumber;
        public int eroundnumber;
        public int eroundnumberstatic;
        List<string> istatistcsname { get; set; }
        List<string> istatistcstype { get; set; }
        Button lastbtn;
        PickerPopup pickerview;
        public bool first = true;
        public Euro2020LeftPage(string LeagueId)
        {
            leaguid = LeagueId;
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            PredictionTable = new ObservableCollection<EstimateGroup>();
            BSeasonTable = new ObservableCollection<BasicSeasonTableLast>();
            BSeasonTableHome = new ObservableCollection<BasicSeasonTableLast>();
            BSeasonTableAway = new ObservableCollection<BasicSeasonTableLast>();
            lastLeagueGroups = new List<CboViewModel>();
            estimateall = new RootEstimate();
            SchuldeTable = new ObservableCollection<NewMatchmodeldetailGroupedX>();
            StatisticsTable = new ObservableCollection<PlayerStatistics>();
            Estimatelist = new List<EstimateUI>();
            NewsList = new ObservableCollection<NewsListModel>();
            estimate = new RootEstimate() { Value = new ValueEstimate() { SportEventProbabilities = new List<SportEventProbability>() } };
            playerstats = new RootPlayerStats();
            testReturner = new RootSchulde()
            {
                Value = new ValueSchulde()
                {
                    Schedules = new List<Schulde>()
                }
            };
            fixturall = new RootSchulde()
            {
                Value = new ValueSchulde()
                {
                    Schedules = new List<Schulde>()
                }
            };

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
            // The standings tab is the initial selection, so tab switching starts from it.
            lastbtn = puanbtn;
            istatistcsname = new List<string>() { jalraren.Resources.AppResources.GOL_KRALLIGI, jalraren.Resources.AppResources.ASIST_KRALLIGI };
            istatistcstype = new List<string>() { "goals", "assists" };
            typepicker.ItemsSource = istatistcsname;
            openbuttonstyle();
            this.GetData();
            // Runs after GetData starts; GetData is not awaited, so widths are adjusted before any
            // data arrives.
            UILanguangeSettings();
        }

        public void UILanguangeSettings()
        {
            // These languages have longer labels, so the affected buttons and their frames widen
            // by 50 each and the strip grows by 100 to match, which also feeds the scroll clamp in
            // Button_Clicked.
            if (CultureInfo.CurrentUICulture.Name.ToString() == "ru-RU")
            {
                puanbtn.WidthRequest += 50;
                puanfrm.WidthRequest += 50;
                fiksturbtn.WidthRequest += 50;
                fiksturfrm.WidthRequest += 50;
                btnlayout.WidthRequest += 100;
            }
            else if (CultureInfo.CurrentUICulture.Name.ToString() == "es-ES")
            {
                puanbtn.WidthRequest += 50;
                puanfrm.WidthRequest += 50;
                tahminbtn.WidthRequest += 50;
                tahminfrm.WidthRequest += 50;
                btnlayout.WidthRequest += 100;
            }
        }
        /// <summary>
        /// async void so the constructor can start loading; the requests run one after another, so
        /// a slow news call delays the standings, fixtures and predictions.
        /// </summary>
        private async void GetData()
        {
            await GetNews();
            // Zeros request the overall standings for the first group; the picker later passes its
            // own index.
            await ExecutePointTableCommand(leaguid, 0, 0);
            await ExecutePlayerStats(leaguid);
            // order is never assigned on this page, so the fields' default of zero is passed.
            await ExecuteScheduleCommand(leaguid, order);
            await GetPrediction(leaguid, order);
        }

        private async Task GetNews()
        {
            try
            {
                HttpClient httpclient = new HttpClient();
                var response = await httpclient.GetStringAsync("https://api.sportsnews.example/api/News/Type/1");
                Models.RootNewList values = JsonConvert.DeserializeObject<Models.RootNewList>(response);
                // Only touches the list when the response holds news; an empty list leaves
                // newslist without an items source.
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
                    newslist.ItemsSource = NewsList;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same styling as btnAll_Clicked, marking the combined standings view as the starting
        /// selection.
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
            var btn = sender as Button;
            // Tapping the tab that is already selected does nothing, which keeps the highlight and
            // scroll position as they are.
            if (btn.Id != lastbtn.Id)
            {
                // Each tab button must sit directly inside a Frame that is a child of btnlayout;
                // the highlight and the index lookups both rely on that parent.
                Frame lastfrm = lastbtn.Parent as Frame;
                lastfrm.BackgroundColor = Color.Transparent;
                lastbtn.TextColor = Color.Black;
                Frame sfrm = btn.Parent as Frame;
                sfrm.BackgroundColor = Color.FromHex("#009bb4");
                btn.TextColor = Color.FromHex("#009bb4");
                var sindex = btnlayout.Children.IndexOf(sfrm);
                var lindex = btnlayout.Children.IndexOf(lastfrm);
                var swidht = Application.Current.MainPage.Width;

                // The strip is assumed to advance 75 units per tab, so the scroll moves by 75
                // times the tab distance; e.g. ScrollX 0, moving from index 0 to index 3 gives
                // 225.
                var snum = scrollbar.ScrollX + 75 * (sindex - lindex);

                // Clamp so the visible window, as wide as the main page, never runs past the
                // strip's requested width; e.g. width request 500 and page 360 cap the offset at
                // 140.
                if (snum + swidht > btnlayout.WidthRequest)
                {
                    snum = btnlayout.WidthRequest - swidht;
                }

                // If the page is wider than the strip, the clamp above goes negative, so the
                // offset is floored at zero.
                if (snum < 0)
                {
                    snum = 0;
                }
                // Not awaited, so the tab content switches while the scroll is still animating.
                scrollbar.ScrollToAsync(snum, 0, true);
                // Hide every tab first so exactly one stays visible once the matching button is
                // found below.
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
                // Remembered so the next tap can clear this highlight and measure scroll distance
                // from it.
                lastbtn = btn;
            }
        }
        async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Opens the group picker from a tap on its surrounding view.
            pckGruplar.Focus();
        }
        async void btnAll_Clicked(object sender, EventArgs e)
        {
            // Switches the standings list back to the combined table and restores the selected
            // look on the "all" button.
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
        public void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (BindableObject)sender;
            int selectedIndex = pckGruplar.SelectedIndex;
            // The picker's index is used as the group id, so the picker order must match the group
            // order the standings call expects; standing 0 requests the overall table.
            GetGroups(0, selectedIndex);
        }
        public async void GetGroups(int standing, int groupId)
        {
            await ExecutePointTableCommand(leaguid, standing, groupId);
        }
    }
}
