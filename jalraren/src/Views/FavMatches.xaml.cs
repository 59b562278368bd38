/*
 * Shows the device's favorite soccer and basketball matches. It fetches several daily and live
 * summary feeds, flattens them into one row list, and keeps only the rows whose event ids the
 * favorites service returns for this device. A refresh starts from OnAppearing or from a 15-second
 * timer and runs as a chain of awaited calls: yesterday's soccer and basketball dailies, then the
 * soccer and basketball live feeds, then today's soccer and basketball dailies, and finally
 * GetFavMatches. The shared field last picks which branch each daily step takes, and IsBusy stops
 * the timer from starting a new chain while one is running. Matches collects rows from every step
 * and is cleared before each chain, while FavMatchList holds the filtered rows the list view binds
 * to. Tapping a star removes a favorite on the server and locally, and tapping a row opens a
 * basketball or soccer detail page.
 */
using jalraren.Helper;
using jalraren.Models.GroupedMatchesModel;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FavMatches : ContentPage
	{
        /// <summary>
        /// Holds "ON" while the page is visible and "OFF" after OnDisappearing. The timer callback
        /// reads it on every tick and stops itself on "OFF", and OnAppearing uses "OFF" to know
        /// that a new timer is needed.
        /// </summary>
        public string timerstate;
        /// <summary>
        /// Working list that every summary step appends rows to, in the order the steps run. It is
        /// cleared before each chain and only pruned to favorite rows by GetFavMatches at the end,
        /// so partway through a chain it also holds rows that are not favorites.
        /// </summary>
        public ObservableCollection<NewMatchmodeldetailGroupedX> Matches { get; set; }
        /// <summary>
        /// Favorite rows bound to lvFavMatches. GetFavMatches replaces it with a new collection on
        /// each successful pass, and the star tap handler removes rows from it in place.
        /// </summary>
        public ObservableCollection<NewMatchmodeldetailGroupedX> FavMatchList { get; set; }
        /// <summary>
        /// Last favorites response for this device. GetFavMatches overwrites it, and the star tap
        /// handler passes it to NotificationHelper and removes entries from it.
        /// </summary>
        public FavoritesRoot favorites { get; set; }
        /// <summary>
        /// Sport type handed to the soccer detail page. It stays empty until
        /// ExecuteLiveSummariesCommand first sets it to "SOCCER", so a soccer row tapped before any
        /// live fetch passes an empty string.
        /// </summary>
        public string IddaaTypeC = "";
        public string state = "";
        /// <summary>
        /// Chain phase flag. True means the current pass fetches yesterday's dailies and then the
        /// live feeds. ExecuteBDailySummariesCommand flips it to false before the live phase, after
        /// which both daily steps fetch today's data and the chain ends in GetFavMatches.
        /// </summary>
        public bool last = true;
        /// <summary>
        /// Timer generation counter. Each RunTimer call increments it, and a running timer whose
        /// captured number no longer matches returns false on its next tick and stops.
        /// </summary>
        private int timerGen;
        /// <summary>
        /// timerstate is set to "ON" before the first OnAppearing runs, so that call keeps the
        /// timer started here instead of starting a second one.
        /// </summary>
        public FavMatches ()
		{
			InitializeComponent();
            Matches = new ObservableCollection<NewMatchmodeldetailGroupedX>();
            favorites = new FavoritesRoot();
            timerstate = "ON";
            // FavMatchList has not been assigned yet, so the list view starts with a null source
            // and shows nothing until GetFavMatches builds the list.
            lvFavMatches.ItemsSource = FavMatchList;
            RunTimer(900, 0);
        }
        /// <summary>
        /// Each time the page is shown, a full refresh chain starts from yesterday's data. The call
        /// is not awaited, so OnAppearing returns while the requests run.
        /// ExecuteDailySummariesCommand sets IsBusy before its first await, so timer ticks that
        /// fire during the chain skip their own refresh.
        /// </summary>
        protected override void OnAppearing()
        {
            last = true;
            // After OnDisappearing the old timer has stopped, or will stop on its next tick
            // because of the generation check, so a fresh one is started. On the first appearance
            // timerstate is still "ON" from the constructor and no timer is added.
            if (timerstate == "OFF")
            {
                RunTimer(900, 0);
            }
            timerstate = "ON";
            // Clearing Matches does not blank the screen, because the list view is bound to
            // FavMatchList, a separate collection built from the previous pass.
            Matches.Clear();
            // The daily feeds take a date as yyyy-MM-dd in local time. The first pass starts one
            // day back, and today's date is requested later in the same chain.
            var yesterday = DateTime.Now;
            yesterday = yesterday.AddDays(-1);
            ExecuteDailySummariesCommand(yesterday.ToString("yyyy-MM-dd"));
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            timerstate = "OFF";
            base.OnDisappearing();
        }
        /// <summary>
        /// Xamarin.Forms calls the timer callback on the UI thread every 15 seconds for as long as
        /// it returns true. It returns false when timerstate is "OFF" or a newer timer has replaced
        /// it, which stops the timer for good, so a new timer would then have to be started.
        /// </summary>
        private async void RunTimer(double time, double stay)
        {
            // Example: the constructor's call makes timerGen 1 and that timer captures 1. A later
            // call from OnAppearing makes it 2, so the first timer sees 1 != 2 on its next tick
            // and stops, leaving only the new one.
            var gen = ++timerGen;
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                // The stale check comes first, so a replaced or hidden page's timer never starts a
                // request.
                if (timerstate == "OFF" || gen != timerGen)
                {
                    return false;
                }
                // While a chain is running IsBusy is true, so this tick does nothing, but
                // returning true below keeps the timer alive for the next tick.
                if (timerstate == "ON" && !IsBusy)
                {
                    // last is reset so the new chain takes the first-pass branches again, even if
                    // the previous chain stopped early with last already false.
                    last = true;
                    Matches.Clear();
                    var yesterday = DateTime.Now;
                    yesterday = yesterday.AddDays(-1);
                    // Not awaited, because the timer callback must return its bool synchronously.
                    // The chain runs on after the callback returns.
                    ExecuteDailySummariesCommand(yesterday.ToString("yyyy-MM-dd"));
                }
                return true;
            });
        }
        /// <summary>
        /// Fetches the soccer daily summary for the given date and appends one row per match. It
        /// then passes on to the basketball daily for yesterday or today, depending on last. It
        /// starts every chain and is called again, with today's date, from
        /// ExecuteBLiveSummariesCommand.
        /// </summary>
        public async Task ExecuteDailySummariesCommand(string date)
        {
            // IsBusy is set here and cleared in the basketball-daily finally once last is false,
            // or when a step fails. It therefore spans the whole chain, including the nested second daily pass.
            IsBusy = true;
            try
            {
                var httpclient = new HttpClient();
                var language = "";
                // Only the language part of the UI culture name goes into the URL, for example
                // "en-US" becomes "en" and "tr-TR" becomes "tr".
                language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // Any network or JSON error jumps to the catch at the end, which clears IsBusy and
                // ends the chain without touching the list view.
                var Result = JsonConvert.DeserializeObject<NewRootGrouped>(await
                httpclient.GetStringAsync("https://api-jalraren.azurewebsites.net/api/SoccerV2/DailySummariesV2/" + language + "?date=" + date));
                if (Result != null)
                {
                    if (Result.Value != null)
                    {
                        // Row shading alternates starting with the grey shade. The toggle is local
                        // to this call, so each feed restarts on grey, and GetFavMatches recolors
                        // the final list in any case.
                        var rowColorToggle = 1;
                        var bgcol = "#d1d8e0";
                        if (Result.Value.LiveMatches != null && Result.Value.LiveMatches.Count > 0)
                        {
                            foreach (var tournament in Result.Value.LiveMatches)
                            {
                                var time = "";
                                var HomeScore = "";
                                var AwayScore = "";
                                var Status = "";
                                foreach (var matchs in tournament.LiveMatches)
                                {
                                    // Default for a status not matched below, so an unknown status
                                    // shows the postponed label and the "v" code.
                                    time = AppResources.ERT_ERTELENDİ;
                                    HomeScore = "";
                                    AwayScore = "";
                                    // Codes written into the row's EventStatus in the daily feeds:
                                    // "v" for postponed, not started or canceled, "live" for live,
                                    // and "-" for closed or ended.
                                    Status = "v";
                                    if (matchs.EventStatus == "postponed")
                                    {
                                        time = AppResources.ERT_ERTELENDİ;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    // Only live and ended matches keep their scores. For example,
                                    // an ended 2-1 keeps "2" and "1", while not_started and the
                                    // other statuses blank both.
                                    if (matchs.EventStatus == "not_started")
                                    {
                                        time = matchs.Time;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    if (matchs.EventStatus == "live")
                                    {
                                        time = matchs.Time;
                                        HomeScore = matchs.HomeFTScore;
                                        AwayScore = matchs.AwayFTScore;
                                        Status = "live";
                                    }
                                    if (matchs.EventStatus == "closed")
                                    {
                                        time = AppResources.KAP_KAPATILDI;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "-";
                                    }
                                    if (matchs.EventStatus == "ended")
                                    {
                                        time = AppResources.MS_MAC_SONUCU;
                                        HomeScore = matchs.HomeFTScore;
                                        AwayScore = matchs.AwayFTScore;
                                        Status = "-";
                                    }
                                    if (matchs.EventStatus == "canceled")
                                    {
                                        time = AppResources.IPT_IPTAL_EDILDI;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    // Trace: the first match finds toggle 1, takes grey and sets
                                    // 2; the second takes white and sets 1; the third is grey
                                    // again.
                                    switch (rowColorToggle)
                                    {
                                        case 1:
                                            bgcol = "#d1d8e0";
                                            rowColorToggle = 2;
                                            break;
                                        case 2:
                                            bgcol = "#FFFFFF";
                                            rowColorToggle = 1;
                                            break;
                                    }
                                    // GameType "S" marks soccer rows, and the tap handlers open
                                    // the soccer detail page for any row not marked "B". Every row
                                    // starts unstarred; GetFavMatches stars the favorites later.
                                    NewMatchmodeldetailGroupedX matchRow = new NewMatchmodeldetailGroupedX()
                                    {
                                        HomeName = matchs.HomeName,
                                        AwayName = matchs.AwayName,
                                        HomeFTScore = HomeScore,
                                        AwayFTScore = AwayScore,
                                        EventId = matchs.EventId,
                                        IddaaCode = matchs.IddaaCode,
                                        IsIddaaLive = matchs.IsIddaaLive,
                                        Time = time,
                                        HomeId = matchs.HomeId,
                                        AwayId = matchs.AwayId,
                                        Itembgcolor = bgcol,
                                        EventStatus = Status,
                                        HomeFontAttr = "FontRobotoR",
                                        AwayFontAttr = "FontRobotoR",
                                        HomeRedCard = matchs.HomeRedCard,
                                        AwayRedCard = matchs.AwayRedCard,
                                        FavImage = "star.png",
                                        IsFav = false,
                                        FavImageVisible = true,
                                        EventColor = "#000000",
                                        GameType = "S"
                                    };
                                    // Bolds the winner of an ended match. For example, "3" and "1"
                                    // give home FontRobotoB and away FontRobotoR, while "2" and
                                    // "2" leave both regular. A score that is not a number makes
                                    // Convert.ToInt32 throw, which sends this call to its catch
                                    // and drops the remaining rows of this feed.
                                    if (matchs.EventStatus == "ended" && !String.IsNullOrWhiteSpace(matchRow.HomeFTScore) && !String.IsNullOrWhiteSpace(matchRow.AwayFTScore))
                                    {
                                        var home = Convert.ToInt32(matchRow.HomeFTScore);
                                        var away = Convert.ToInt32(matchRow.AwayFTScore);
                                        if (home == away)
                                        {
                                            matchRow.HomeFontAttr = matchRow.AwayFontAttr = "FontRobotoR";
                                        }
                                        else
                                        {
                                            matchRow.HomeFontAttr = home > away ? "FontRobotoB" : "FontRobotoR";
                                            matchRow.AwayFontAttr = away > home ? "FontRobotoB" : "FontRobotoR";
                                        }
                                    }
                                    Matches.Add(matchRow);
                                }
                            }
                        }
                    }
                }
                // The first pass (last true) goes on to yesterday's basketball daily. The today
                // pass, reached from the live chain with last false, goes on to today's.
                if (last)
                {
                    var yesterday = DateTime.Now;
                    yesterday = yesterday.AddDays(-1);
                    // Awaited, so this call completes only after the rest of the chain below it
                    // does.
                    await ExecuteBDailySummariesCommand(yesterday.ToString("yyyy-MM-dd"));
                }
                else
                {
                    var today = DateTime.Now;
                    await ExecuteBDailySummariesCommand(today.ToString("yyyy-MM-dd"));
                }
                
            }
            catch (Exception)
            {
                // Only failures in this method's own work arrive here, because
                // ExecuteBDailySummariesCommand catches its own exceptions. last is not changed
                // here.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Basketball counterpart of the soccer daily. It builds rows with GameType "B", then
        /// either starts the live phase (first pass) or ends the chain in GetFavMatches (today
        /// pass). Its finally block is where IsBusy is cleared after a chain completes.
        /// </summary>
        public async Task ExecuteBDailySummariesCommand(string date)
        {
            try
            {
                var httpclient = new HttpClient();
                var language = "";
                language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var Result = JsonConvert.DeserializeObject<RootGrouped>(await
                httpclient.GetStringAsync("https://api-jalraren.azurewebsites.net/api/DailyV2/MBDailySummaries/" + language + "?date=" + date));
                if (Result != null)
                {
                    if (Result.Value != null)
                    {
                        var rowColorToggle = 1;
                        var bgcol = "#d1d8e0";
                        // The basketball feed groups matches under myArray and matchmodeldetails
                        // and uses lower-case fields such as status, scoreHome and scoreAway in
                        // place of the soccer names.
                        if (Result.Value.myArray != null && Result.Value.myArray.Count > 0)
                        {
                            foreach (var tournament in Result.Value.myArray)
                            {
                                var time = "";
                                var HomeScore = "";
                                var AwayScore = "";
                                var Status = "";
                                foreach (var matchs in tournament.matchmodeldetails)
                                {
                                    time = AppResources.ERT_ERTELENDİ;
                                    HomeScore = "";
                                    AwayScore = "";
                                    Status = "v";
                                    if (matchs.status == "postponed")
                                    {
                                        time = AppResources.ERT_ERTELENDİ;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    if (matchs.status == "not_started")
                                    {
                                        time = matchs.time;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    if (matchs.status == "live")
                                    {
                                        time = matchs.time;
                                        HomeScore = matchs.scoreHome;
                                        AwayScore = matchs.scoreAway;
                                        Status = "live";
                                    }
                                    if (matchs.status == "closed")
                                    {
                                        time = AppResources.KAP_KAPATILDI;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "-";
                                    }
                                    if (matchs.status == "ended")
                                    {
                                        time = AppResources.MS_MAC_SONUCU;
                                        HomeScore = matchs.scoreHome;
                                        AwayScore = matchs.scoreAway;
                                        Status = "-";
                                    }
                                    if (matchs.status == "canceled")
                                    {
                                        time = AppResources.IPT_IPTAL_EDILDI;
                                        HomeScore = "";
                                        AwayScore = "";
                                        Status = "v";
                                    }
                                    switch (rowColorToggle)
                                    {
                                        case 1:
                                            bgcol = "#d1d8e0";
                                            rowColorToggle = 2;
                                            break;
                                        case 2:
                                            bgcol = "#FFFFFF";
                                            rowColorToggle = 1;
                                            break;
                                    }
                                    // Basketball rows set no red-card or team id fields. Their
                                    // GameType "B" sends a tap to the basketball detail page.
                                    var matchRow = new NewMatchmodeldetailGroupedX()
                                    {
                                        HomeName = matchs.homeName,
                                        AwayName = matchs.awayName,
                                        HomeFTScore = HomeScore,
                                        AwayFTScore = AwayScore,
                                        EventId = matchs.eventId,
                                        IsIddaaLive = matchs.isIddaaLive,
                                        IddaaCode = matchs.IddaaId,
                                        Time = time,
                                        EventStatus = Status,
                                        HomeFontAttr = "FontRobotoR",
                                        AwayFontAttr = "FontRobotoR",
                                        FavImage = "star.png",
                                        IsFav = false,
                                        FavImageVisible = true,
                                        EventColor = "#000000",
                                        Itembgcolor = bgcol,
                                        GameType = "B"
                                    };
                                    // Same winner bolding as the soccer daily, with the same
                                    // FormatException outcome for a score that is not a number.
                                    if (matchs.status == "ended" && !String.IsNullOrWhiteSpace(matchRow.HomeFTScore) && !String.IsNullOrWhiteSpace(matchRow.AwayFTScore))
                                    {
                                        var home = Convert.ToInt32(matchRow.HomeFTScore);
                                        var away = Convert.ToInt32(matchRow.AwayFTScore);
                                        if (home == away)
                                        {
                                            matchRow.HomeFontAttr = matchRow.AwayFontAttr = "FontRobotoR";
                                        }
                                        else
                                        {
                                            matchRow.HomeFontAttr = home > away ? "FontRobotoB" : "FontRobotoR";
                                            matchRow.AwayFontAttr = away > home ? "FontRobotoB" : "FontRobotoR";
                                        }
                                    }
                                    Matches.Add(matchRow);
                                }
                            }
                        }
                    }
                }
                // On the first pass, last is set false before the live phase starts. That way the
                // nested second daily pass takes the today branches and ends at GetFavMatches
                // instead of starting the live phase again.
                if (last)
                {
                    last = false;
                    await ExecuteLiveSummariesCommand();
                }
                else
                {
                    await GetFavMatches();
                }
            }
            catch (Exception)
            {
                IsBusy = false;
            }
            finally
            {
                // Trace for a full chain: the inner today-pass call clears IsBusy here, and when
                // control returns to the outer first-pass call last is still false, so it clears
                // it again. If the first pass fails before last is flipped, last stays true, this
                // does nothing and the catch has already cleared IsBusy.
                if (!last)
                {
                    IsBusy = false;
                }
            }
        }
        /// <summary>
        /// Fetches the soccer live feed and appends rows that keep the feed's own EventStatus and
        /// Statistics, then calls the basketball live feed. It also sets IddaaTypeC for the soccer
        /// detail page. Errors are swallowed without touching IsBusy; the calling basketball
        /// daily's finally still clears it, because last is already false by then.
        /// </summary>
        public async Task ExecuteLiveSummariesCommand()
        {
            IddaaTypeC = "SOCCER";
            try
            {
                var httpclient = new HttpClient();
                var language = "";
                language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var Result = JsonConvert.DeserializeObject<NewRootGrouped>(await
                httpclient.GetStringAsync("https://api-jalraren.azurewebsites.net/api/SoccerV2/LiveSummariesV2/" + language));
                if (Result != null)
                {
                    if (Result.Value != null)
                    {
                        var bgcol = "#d1d8e0";
                        var rowColorToggle = 1;
                        if (Result.Value.LiveMatches != null && Result.Value.LiveMatches.Count > 0)
                        {
                            foreach (var tournament in Result.Value.LiveMatches)
                            {
                                var time = "";
                                var HomeScore = "";
                                var AwayScore = "";
                                // eventColor starts red for each tournament, and the pending or
                                // finished statuses below switch it to black.
                                var eventColor = "#FF0000";
                                foreach (var matchs in tournament.LiveMatches)
                                {
                                    // Live rows default to the feed's time and scores, and only
                                    // the statuses below override them, so a live match keeps its
                                    // running score.
                                    time = matchs.Time;
                                    HomeScore = matchs.HomeFTScore;
                                    AwayScore = matchs.AwayFTScore;
                                    if (matchs.EventStatus == "postponed")
                                    {
                                        time = AppResources.ERT_ERTELENDİ;
                                        HomeScore = "";
                                        AwayScore = "";
                                        eventColor = "#000000";
                                    }
                                    if (matchs.EventStatus == "not_started")
                                    {
                                        time = matchs.Time;
                                        HomeScore = "";
                                        AwayScore = "";
                                        eventColor = "#000000";
                                    }
                                    if (matchs.EventStatus == "closed")
                                    {
                                        time = AppResources.KAP_KAPATILDI;
                                        HomeScore = "";
                                        AwayScore = "";
                                        eventColor = "#000000";
                                    }
                                    if (matchs.EventStatus == "ended")
                                    {
                                        time = AppResources.MS_MAC_SONUCU;
                                        eventColor = "#000000";
                                        HomeScore = matchs.HomeFTScore;
                                        AwayScore = matchs.AwayFTScore;
                                    }
                                    if (matchs.EventStatus == "canceled")
                                    {
                                        time = AppResources.IPT_IPTAL_EDILDI;
                                        HomeScore = "";
                                        eventColor = "#000000";
                                        AwayScore = "";
                                    }
                                    switch (rowColorToggle)
                                    {
                                        case 1:
                                            bgcol = "#d1d8e0";
                                            rowColorToggle = 2;
                                            break;
                                        case 2:
                                            bgcol = "#FFFFFF";
                                            rowColorToggle = 1;
                                            break;
                                    }
                                    // Unlike the daily rows, EventStatus here holds the feed's raw
                                    // value. The tap handlers turn postponed, not_started, ended,
                                    // closed and canceled into "v" and every other value into
                                    // "live".
                                    NewMatchmodeldetailGroupedX matchRow = new NewMatchmodeldetailGroupedX()
                                    {
                                        HomeName = matchs.HomeName,
                                        AwayName = matchs.AwayName,
                                        IddaaCode = matchs.IddaaCode,
                                        HomeFTScore = HomeScore,
                                        AwayFTScore = AwayScore,
                                        EventId = matchs.EventId,
                                        EventStatus = matchs.EventStatus,
                                        IsIddaaLive = matchs.IsIddaaLive,
                                        Time = time,
                                        Itembgcolor = bgcol,
                                        EventColor = eventColor,
                                        Statistics = matchs.Statistics,
                                        HomeRedCard = matchs.HomeRedCard,
                                        AwayRedCard = matchs.AwayRedCard,
                                        FavImage = "star.png",
                                        IsFav = false,
                                        FavImageVisible = true,
                                        GameType = "S"
                                    };
                                    Matches.Add(matchRow);
                                }
                                var leagueId = tournament.LeagueId;
                            }
                        }
                    }
                }
                // Awaited next link. If this method throws before reaching it, the basketball live
                // feed and today's dailies are skipped for this pass, and the favorites list keeps
                // its previous contents.
                await ExecuteBLiveSummariesCommand();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fetches the basketball live feed with the same row shape as the soccer live feed, using
        /// GameType "B" and the feed's statistic as Statistics. It then starts the today pass with
        /// the soccer daily for today's date.
        /// </summary>
        public async Task ExecuteBLiveSummariesCommand()
        {
            try
            {
                var httpclient = new HttpClient();
                var language = "";
                language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var Result = JsonConvert.DeserializeObject<RootGrouped>(await
                httpclient.GetStringAsync("https://api-jalraren.azurewebsites.net/api/NBasketball/LiveSummaries" + language));
                if (Result != null)
                {
                    if (Result.Value != null)
                    {
                        var bgcol = "#d1d8e0";
                        var rowColorToggle = 1;
                        if (Result.Value.myArray != null && Result.Value.myArray.Count > 0)
                        {
                            foreach (var tournament in Result.Value.myArray)
                            {
                                var time = "";
                                var HomeScore = "";
                                var AwayScore = "";
                                var eventColor = "#FF0000";
                                foreach (var matchs in tournament.matchmodeldetails)
                                {
                                    time = matchs.time;
                                    HomeScore = matchs.scoreHome;
                                    AwayScore = matchs.scoreAway;
                                    if (matchs.status == "postponed")
                                    {
                                        time = AppResources.ERT_ERTELENDİ;
                                        HomeScore = "";
                                        AwayScore = "";
                                    }
                                    if (matchs.status == "not_started")
                                    {
                                        time = matchs.time;
                                        eventColor = "#000000";
                                        HomeScore = "";
                                        AwayScore = "";
                                    }
                                    if (matchs.status == "closed")
                                    {
                                        time = AppResources.KAP_KAPATILDI;
                                        HomeScore = "";
                                        eventColor = "#000000";
                                        AwayScore = "";
                                    }
                                    if (matchs.status == "ended")
                                    {
                                        time = AppResources.MS_MAC_SONUCU;
                                        HomeScore = matchs.scoreHome;
                                        eventColor = "#000000";
                                        AwayScore = matchs.scoreAway;
                                    }
                                    if (matchs.status == "canceled")
                                    {
                                        time = AppResources.IPT_IPTAL_EDILDI;
                                        eventColor = "#000000";
                                        HomeScore = "";
                                        AwayScore = "";
                                    }
                                    switch (rowColorToggle)
                                    {
                                        case 1:
                                            bgcol = "#d1d8e0";
                                            rowColorToggle = 2;
                                            break;
                                        case 2:
                                            bgcol = "#FFFFFF";
                                            rowColorToggle = 1;
                                            break;
                                    }
                                    NewMatchmodeldetailGroupedX matchRow = new NewMatchmodeldetailGroupedX()
                                    {
                                        HomeName = matchs.homeName,
                                        AwayName = matchs.awayName,
                                        HomeFTScore = HomeScore,
                                        AwayFTScore = AwayScore,
                                        EventId = matchs.eventId,
                                        IsIddaaLive = matchs.isIddaaLive,
                                        EventStatus = matchs.status,
                                        Time = time,
                                        IddaaCode = matchs.IddaaId,
                                        Itembgcolor = bgcol,
                                        EventColor = eventColor,
                                        Statistics = matchs.statistic,
                                        FavImage = "star.png",
                                        IsFav = false,
                                        FavImageVisible = true,
                                        GameType = "B"
                                    };
                                    Matches.Add(matchRow);
                                }
                                var leagueId = tournament.leagueId;
                            }
                        }
                    }
                }
                // last is false at this point, so the called method takes its today branches and
                // the chain ends in GetFavMatches. Setting IsBusy again there changes nothing,
                // since it is still true.
                await ExecuteDailySummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads this device's favorites by CrossDeviceInfo.Current.Id and reduces Matches to
        /// unique favorite rows, then rebuilds FavMatchList and rebinds the list view. If the
        /// response carries no favorites, or an empty list, Matches and the list view are left as
        /// they are. Any error is swallowed and leaves the previous list on screen.
        /// </summary>
        public async Task GetFavMatches()
        {
            try
            {
                try
                {
                    favorites = JsonConvert.DeserializeObject<FavoritesRoot>(await
                new HttpClient().GetStringAsync("https://api-jalraren.azurewebsites.net/api/Favorites/" + CrossDeviceInfo.Current.Id));
                    if (favorites != null)
                    {
                        if (favorites.Value != null)
                        {
                            if (favorites.Value.MyFavorites != null)
                            {
                                if (favorites.Value.MyFavorites.Count > 0)
                                {
                                    // The loop walks backwards so RemoveAt(i) does not shift the
                                    // indices still to be visited. A match appearing in several
                                    // responses, for example both live and daily, stays once: as
                                    // the first response lists it (live before today's daily).
                                    for (int i = Matches.Count - 1; i >= 0; i--)
                                    {
                                        // Row ids carry an "sr:sport_event:" prefix that favorite
                                        // ids lack, so the prefix is stripped before comparing;
                                        // for example, row "sr:sport_event:123" matches favorite
                                        // "123". Each step scans the favorites and all earlier
                                        // rows, so the work grows with the square of the row
                                        // count.
                                        if (favorites.Value.MyFavorites.Any(x => x.EventId == Matches[i].EventId.Replace("sr:sport_event:", "")) && !Matches.Take(i).Any(x => x.EventId == Matches[i].EventId))
                                        {
                                            Matches[i].IsFav = true;
                                            Matches[i].FavImage = "starfilled.png";
                                        }
                                        else
                                        {
                                            Matches.RemoveAt(i);
                                        }
                                    }
                                    // When no row matched, the source is set to null, which
                                    // empties the list view, while FavMatchList keeps its old
                                    // collection.
                                    if (Matches.Any(x => x.IsFav))
                                    {
                                        // A new collection is built each time, and its shades
                                        // restart at index 0: 0 grey, 1 white, 2 grey, and so on.
                                        FavMatchList = new ObservableCollection<NewMatchmodeldetailGroupedX>(Matches.Where(x => x.IsFav).ToList());
                                        int s = 0;
                                        foreach (var match in FavMatchList)
                                        {
                                            match.Itembgcolor = s % 2 == 0 ? "#d1d8e0" : "#FFFFFF";
                                            s++;
                                        }
                                        lvFavMatches.ItemsSource = FavMatchList;
                                    }
                                    else
                                    {
                                        lvFavMatches.ItemsSource = null;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Handles a star tap on a row, taking the row from the Grid's BindingContext. Turning a
        /// star off removes the favorite in this order: server clear request, removal from
        /// FavMatchList, notification removal, then removal from the cached favorites. If the
        /// server request throws, the catch leaves the star flipped but the row still listed.
        /// Turning a star on only changes the row's image and sends no request.
        /// </summary>
        async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            try
            {
                var grid = (Grid)sender;
                var item = (NewMatchmodeldetailGroupedX)grid.BindingContext;
                item.IsFav = !item.IsFav;
                item.FavImage = item.IsFav ? "starfilled.png" : "star.png";
                if (!item.IsFav)
                {
                    // Only rows found in FavMatchList are removed. The lookup compares full ids,
                    // prefix included, since both sides come from the same rows.
                    var eItem = FavMatchList.FirstOrDefault(x => x.EventId == item.EventId);
                    if (eItem != null)
                    {
                        var httpclient = new HttpClient();
                        await httpclient.GetStringAsync("https://api-jalraren.azurewebsites.net/api/Favorites/Clear/" + CrossDeviceInfo.Current.Id + "/" + item.EventId.Replace("sr:sport_event:", ""));
                            FavMatchList.Remove(eItem);
                            await NotificationHelper.RemoveAsync(item.EventId.Replace("sr:sport_event:", ""),favorites);
                            // Also drops the entry from the cached favorites, the same object
                            // handed to NotificationHelper just above, comparing against the id
                            // with its prefix stripped.
                            favorites.Value.MyFavorites.Remove(favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == eItem.EventId.Replace("sr:sport_event:", "")));
                    }
                }
                // Recolors the remaining rows so the shading still alternates after a removal. For
                // example, removing the second of three rows leaves grey, grey, which becomes
                // grey, white.
                int i = 0;
                foreach (var match in FavMatchList)
                {
                    match.Itembgcolor = i % 2 == 0 ? "#d1d8e0" : "#FFFFFF";
                    i++;
                }
                lvFavMatches.ItemsSource = FavMatchList;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens the detail page for a tapped row, choosing the basketball page for GameType "B"
        /// and the soccer page otherwise. The string "YES" is passed only when both IddaaCode and
        /// IsIddaaLive are non-empty, "NO" in every other case. The final argument is true here,
        /// where tappedDailyA_Tapped passes false; this handler also has no try block around its
        /// work.
        /// </summary>
        async void TapGestureRecognizer_Tapped_1(System.Object sender, System.EventArgs e)
        {
            var item = (NewMatchmodeldetailGroupedX)((View)sender).BindingContext;
            // Example: "ended" and the daily code "v" both give "v", while "live" from a live feed
            // gives "live".
            var status = item.EventStatus == "not_started" || item.EventStatus == "ended" ||
                                item.EventStatus == "closed" || item.EventStatus == "postponed" ||
                                item.EventStatus == "canceled" || item.EventStatus == "v" ? "v" : "live";
            if (item.IddaaCode != "")
            {
                if (item.IsIddaaLive != "")
                {
                    if (item.GameType == "B")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "YES",true));
                    }
                    else
                    {
                        // Soccer pages receive IddaaTypeC, which is still empty if
                        // ExecuteLiveSummariesCommand has not run yet.
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "YES",true));
                    }
                }
                else
                {
                    if (item.GameType == "B")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "NO", true));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "NO", true));
                    }
                }
            }
            else
            {
                if (item.GameType == "B")
                {
                    await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "NO", true));
                }
                else
                {
                    await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "NO", true));
                }
            }
        }
        /// <summary>
        /// Same page choice and arguments as TapGestureRecognizer_Tapped_1, but it passes false as
        /// the final argument and swallows any exception from the cast or the navigation.
        /// </summary>
        async void tappedDailyA_Tapped(System.Object sender, System.EventArgs e)
        {
            try
            {
                var item = (NewMatchmodeldetailGroupedX)((View)sender).BindingContext;
                var status = item.EventStatus == "not_started" || item.EventStatus == "ended" ||
                                item.EventStatus == "closed" || item.EventStatus == "postponed" ||
                                item.EventStatus == "canceled" || item.EventStatus == "v" ? "v" : "live";
                if (item.IddaaCode != "")
                {
                    if (item.IsIddaaLive != "")
                    {
                        if (item.GameType == "B")
                        {
                            await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "YES",false));
                        }
                        else
                        {
                            await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "YES",false));
                        }
                    }
                    else
                    {
                        if (item.GameType == "B")
                        {
                            await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "NO", false));
                        }
                        else
                        {
                            await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                        }
                    }
                }
                else
                {
                    if (item.GameType == "B")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, status, item.Statistics, item.IddaaCode, "BASKETBALL", "NO", false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, status, item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// PopModalAsync removes the top page of the navigation's modal stack.
        /// </summary>
        async void ResultClose_Clicked(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
