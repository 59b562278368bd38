/*
 * Loads one day's basketball simulation fixtures from a web API and shows them grouped by league,
 * keeping only leagues that have at least one not-started match and listing only those matches.
 * The date moves through a popup picker or previous/next taps, bounded by midnight today and seven
 * days ahead; every change goes through SetDateFromModalPage into ExecuteDailySummariesCommand.
 * Loads share the loadVersion counter, so a response that arrives after a newer load has started
 * is dropped instead of filling the list. A search entry filters the loaded collection in memory
 * by team name without fetching again, and tapping a match opens its animation page.
 */
using jalraren.Models;
using jalraren.Models.GroupedMatchesModel;
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasketballSimulationMatchList : ContentPage
    {
        /// <summary>
        /// Upper bound for the next-day tap, set once in the constructor to the construction time
        /// plus seven days, so it keeps that time of day and does not move if the page stays open.
        /// </summary>
        DateTime max;

        /// <summary>
        /// Incremented on each load; a load whose number is no longer current drops its response.
        /// </summary>
        int loadVersion;

        public ObservableCollection<MyArrayGroupedX> BBDailySummaries { get; set; }
        public List<MatchmodeldetailGrouped> BBlastModel { get; set; }
        public List<MatchmodeldetailGrouped> BBlastModel1 { get; set; }
        public DateTime dateglobal { get; set; }
        /// <summary>
        /// Midnight of the construction day; the previous-day tap will not go earlier than this.
        /// </summary>
        public DateTime min { get; set; }
        public BasketballSimulationMatchList()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            dateglobal = DateTime.Now;
            max = DateTime.Now.AddDays(7);
            min = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            Title = AppResources.BASKETBOL_SIMULASYON;
            tarih.Text = dateglobal.ToString("dd.MM.yyyy");
            BBDailySummaries = new ObservableCollection<MyArrayGroupedX>();
            BBlastModel1 = new List<MatchmodeldetailGrouped>();
            BBlastModel = new List<MatchmodeldetailGrouped>();
            ListView dailyFListTemp = new ListView(ListViewCachingStrategy.RecycleElement);
            BBDailySummaries.Clear();
            // A constructor cannot await, so the first load runs on in the background and fills
            // the list when its response arrives.
            ExecuteDailySummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"));
        }

        public async Task ExecuteDailySummariesCommand(String date)
        {
            IsBusy = true;
            // The version is taken before the request. If load A (version 1) is still waiting when
            // load B starts (version 2), A's response finds 1 != 2 and returns without touching
            // the list.
            int version = ++loadVersion;
            try
            {
                // Clearing before the request empties the bound list at once, so the old day's
                // rows are not shown while the new day loads.
                BBDailySummaries.Clear();
                HttpClient httpClient = new HttpClient();
                // The API takes only the language part of the UI culture, so "en-US" becomes "en".
                String[] LanguageCodeArray = CultureInfo.CurrentUICulture.Name.Split('-');
                var LanguageCode = LanguageCodeArray[0];
                var responseString = await httpClient.GetStringAsync("https://api.sportsdata.example/api/BasketballV2/SimulationDailySummaries/" + LanguageCode + "?date=" + date);
                if (version != loadVersion)
                    return;
                var dailySummaries = JsonConvert.DeserializeObject<RootGrouped>(responseString);

                // If deserialization yields null, the collection stays cleared and ItemsSource is
                // not reassigned.
                if (dailySummaries != null)
                {
                    // The row colour state is declared outside the league loop, so the alternation
                    // carries on from one league to the next instead of restarting.
                    int rowType = 1;
                    string currentColor = "#d1d8e0";
                    foreach (var league in dailySummaries.Value.myArray)
                    {
                        // The first pass only decides whether the league has any not-started
                        // match; leagues without one are skipped entirely.
                        string notStartedStatus = "";
                        foreach (MatchmodeldetailGrouped match in league.matchmodeldetails)
                        {

                            if (match.status == "not_started")
                            {
                                notStartedStatus = match.status;
                               
                            }
                        }
                        if (notStartedStatus != "")
                        {
                            MyArrayGroupedX bahislist = new MyArrayGroupedX { leagueId = league.leagueId, leagueName = league.leagueName };
                            BBlastModel1 = new List<MatchmodeldetailGrouped>();
                            string timeText = "";
                            string homeScore = "";
                            string awayScore = "";
                            foreach (var match in league.matchmodeldetails)
                            {
                                // Any status that matches none of the exact, case-sensitive checks
                                // below keeps the postponed text.
                                timeText = AppResources.ERT_ERTELENDİ;
                                homeScore = "";
                                awayScore = "";
                                if (match.status == "postponed")
                                {
                                    timeText = AppResources.ERT_ERTELENDİ;
                                    homeScore = "";
                                    awayScore = "";
                                }
                                if (match.status == "not_started")
                                {
                                    timeText = match.time;
                                    homeScore = "";
                                    awayScore = "";
                                }
                                if (match.status == "closed")
                                {
                                    timeText = AppResources.KAP_KAPATILDI;
                                    homeScore = "";
                                    awayScore = "";
                                }
                                if (match.status == "ended")
                                {
                                    timeText = AppResources.MS_MAC_SONUCU;
                                    homeScore = match.scoreHome;
                                    awayScore = match.scoreAway;
                                }
                                if (match.status == "canceled")
                                {
                                    timeText = AppResources.IPT_IPTAL_EDILDI;
                                    homeScore = "";
                                    awayScore = "";
                                }


                                // The colour toggles for every match in a kept league, including
                                // ones that are not added. For example, with not_started, ended,
                                // not_started, the two shown rows both get #d1d8e0.
                                switch (rowType)
                                {
                                    case 1:
                                        currentColor = "#d1d8e0";
                                        rowType = 2;
                                        break;
                                    case 2:
                                        currentColor = "#FFFFFF";
                                        rowType = 1;
                                        break;
                                }
                                if (match.status == "not_started")
                                {
                                    // Only not-started matches are added, so shown rows carry
                                    // match.time and empty scores. The league id is stored in
                                    // seasonId, which the tap handler passes on to the animation
                                    // page.
                                    bahislist.Add(new MatchmodeldetailGroupedX
                                    {
                                        homeName = match.homeName,
                                        awayName = match.awayName,
                                        homeId = match.homeId,
                                        awayId = match.awayId,
                                        scoreHome = homeScore,
                                        scoreAway = awayScore,
                                        eventId = match.eventId,
                                        isIddaaLive = match.isIddaaLive,
                                        IddaaId = match.IddaaId,
                                        time = timeText,
                                        isIddaa = match.isIddaa,
                                        itembgcolorhex = currentColor,
                                        seasonId = match.leagueId
                                     });
                                }
                            }
                            BBDailySummaries.Add(bahislist);
                        }
                    }
                    // Each successful load rebinds the full collection, which also drops any
                    // search filter still typed in the entry.
                    dailyFList.ItemsSource = BBDailySummaries;
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // This runs after success, failure or a stale return. An exception partway through
                // the loops leaves the collection partly filled, and no message is shown.
                IsBusy = false;
            }
            // A stale load returns from inside the try and never reaches this line; the newer load
            // ends the refresh instead.
            dailyFList.EndRefresh();
        }

        /// <summary>
        /// IsBusy set here is cleared again only by the finally block of a load.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The page just appeared. If there's no data, we could spin the
            // ActivityIndicator by setting IsBusy to True.
            if (BBDailySummaries.Count == 0)
                IsBusy = true;
        }

        /// <summary>
        /// Tries a modal pop first. If that throws, for example because the page was pushed onto
        /// the navigation stack rather than shown modally, it pops normally.
        /// </summary>
        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception exc)
            {
                await Navigation.PopAsync();
            }
        }
        /// <summary>
        /// Filtering works only on the already loaded leagues and compares lower-cased text on both
        /// sides, so typing "ICE" matches a team named "Nice". A blank entry restores the full
        /// collection.
        /// </summary>
        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            dailyFList.BeginRefresh();

            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                dailyFList.ItemsSource = BBDailySummaries;
            }
            else
            {
                var filteredGroup = new ObservableCollection<MyArrayGroupedX>();

                // A league is kept only if at least one of its matches has a matching home or away
                // name, so no empty league headers appear.
                foreach (var league in BBDailySummaries.Where
                         (x => x.Any(match =>
                                      match.homeName.ToLower().Contains(e.NewTextValue.ToLower()) ||
                                      match.awayName.ToLower().Contains(e.NewTextValue.ToLower())
                         )))
                {
                    // A new group is built rather than changing the loaded one, so clearing the
                    // search can bring back every match.
                    var filteredLeague = new MyArrayGroupedX();
                    filteredLeague.leagueId = league.leagueId;
                    filteredLeague.SrLeagueId = league.SrLeagueId;
                    filteredLeague.leagueName = league.leagueName;
                    foreach (var match in league)
                    {
                        if (match.homeName.ToLower().Contains(e.NewTextValue.ToLower()) ||
                            match.awayName.ToLower().Contains(e.NewTextValue.ToLower()))
                        {
                            filteredLeague.Add(match);

                        }
                    }
                    filteredGroup.Add(filteredLeague);
                }

                dailyFList.ItemsSource = filteredGroup;
            }
            dailyFList.EndRefresh();

        }
        void tappedDailyA_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the row's MatchmodeldetailGroupedX added during
            // loading; the push is not awaited.
            var match = (MatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            Navigation.PushAsync(new BasketballSimulationAnimation(match.homeId, match.awayId, match.homeName, match.awayName, match.seasonId));


        }

        async void dateiconX_Tapped(object sender, EventArgs e)
        {
            Models.CalendarGlobalData settings = new Models.CalendarGlobalData()
            {
                Parent = this,
                ShowBy = CalendarGlobalData.ViewType.YearView,
            };

            // The picker's upper bound is worked out fresh from the current time here, unlike the
            // fixed max field used by the next-day tap.
            var datepickerPopup = new DatePickerPopup(settings, dateglobal, min, DateTime.Now.AddDays(7));
            // Each tap builds a new popup and subscribes this handler to that popup only.
            datepickerPopup.DateSelected += SetDateFromModalPage;
            await PopupNavigation.Instance.PushAsync(datepickerPopup);


        }
        void SetDateFromModalPage(object sender, DateTime selectedDate)
        {

            // && binds tighter than ||, so the page reloads when the day differs within the same
            // month or when the month differs. Picking the same day is ignored: with 30 May shown,
            // 30 May does nothing, while 30 June reloads.
            if (selectedDate.Day != dateglobal.Day && selectedDate.Month == dateglobal.Month || selectedDate.Month != dateglobal.Month)
            {
                dailyFList.BeginRefresh();
                dateglobal = selectedDate;
                tarih.Text = dateglobal.ToString("dd.MM.yyyy");
                // This call is not awaited; if loads overlap, loadVersion keeps only the latest
                // one's result.
                ExecuteDailySummariesCommand(selectedDate.ToString("yyyy-MM-dd"));
            }
        }
        void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // dateglobal starts with the current time of day while min is midnight, so going back
            // from the starting day gives a time on the day before, which falls below min and is
            // refused.
            if (dateglobal.AddDays(-1) >= min)
            {
                SetDateFromModalPage(sender, dateglobal.AddDays(-1));
            }
        }
        void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            // The next-day check compares against max, which was fixed when the page was built.
            if (dateglobal.AddDays(1) <= max)
            {
                SetDateFromModalPage(sender, dateglobal.AddDays(1));
            }
        }

    }
}
