/*
 * Shows live soccer and basketball scores as two grouped lists, with one group per league and an
 * optional favourites group pinned at the top. The constructor binds each list to an observable
 * collection and starts both loaders. Each loader fetches JSON over HTTP, clears its collection
 * and rebuilds it row by row, working out the display time, scores, text colour, alternating
 * stripe, star state and one ad row. A 15-second timer, started on each appearance, refreshes only
 * the sport named by the state field and stops once the page disappears. Favourites are fetched
 * only by the soccer loader and kept in a field that the basketball loader reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;
using jalraren.Models.GroupedMatchesModel;
using jalraren.Models.MainLeagues;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveScoresPage : ContentPage
    {
        /// <summary>
        /// Flag read by the refresh timer. "ON" keeps it refreshing and "OFF" makes its next tick
        /// end it. The constructor and OnAppearing set it to "ON", and OnDisappearing sets it to
        /// "OFF".
        /// </summary>
        public string timerstate;
        public LiveScoresPage()
        {
            this.InitializeComponent();
            // One league header (LiveScoresPage.LeagueHeaderTemplate) and one match row (LiveScoresPage.MatchRowTemplate) serve both sports' lists.
            dailyFList.GroupHeaderTemplate = LeagueHeaderTemplate();
            dailyFList.ItemTemplate = CreateLiveScoreItemTemplate();
            dailyBList.GroupHeaderTemplate = LeagueHeaderTemplate();
            dailyBList.ItemTemplate = CreateLiveScoreItemTemplate();
            // The page opens on soccer, so the soccer icon starts highlighted to match the "SOC"
            // state set below.
            setSoccerIcon();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            timerstate = "ON";
            Title = AppResources.CANLI;
            datefavs = DateTime.Now;
            // The collections are created before the loads start, because both loaders clear and
            // fill them in place.
            BBDailySummaries = new ObservableCollection<NewMyArrayGroupedX>();
            BDailySummaries = new ObservableCollection<NewMyArrayGroupedX>();
            Socleagues = new ObservableCollection<MainLeague>();
            lastModel1 = new List<NewMatchmodeldetailGrouped>();
            lastModel = new List<NewMatchmodeldetailGrouped>();
            favorites = new FavoritesRoot();
            state = "SOC";
            // Both loads are started without being awaited, so the constructor returns while the
            // requests run. The collections are filled later in place, and the bound lists pick up
            // the rows through ObservableCollection change notifications. The basketball loader
            // reads the favorites field as it stands when its own request returns.
            ExecuteLiveSummariesCommand();
            ExecuteBLiveSummariesCommand();
            dailyFList.ItemsSource = BDailySummaries;
            dailyBList.ItemsSource = BBDailySummaries;
            // Picks the localized empty-state image by UI culture. ru-RU, es-ES and tr-TR each get
            // their own image, while en-GB and every other culture share the same one.
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                imgnoFMatch.Source = "nomatchbgru.png";
                imgnoBMatch.Source = "nomatchbgru.png";
            }
            else if (CultureInfo.CurrentUICulture.Name == "en-GB")
            {
                imgnoFMatch.Source = "nomatchbgen.png";
                imgnoBMatch.Source = "nomatchbgen.png";
            }
            else if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                imgnoFMatch.Source = "nomatchbges.png";
                imgnoBMatch.Source = "nomatchbges.png";

            }
            else if (CultureInfo.CurrentUICulture.Name == "tr-TR")
            {
                imgnoFMatch.Source = "nomatchbg.png";
                imgnoBMatch.Source = "nomatchbg.png";
            }
            else
            {
                imgnoFMatch.Source = "nomatchbgen.png";
                imgnoBMatch.Source = "nomatchbgen.png";
            }
        }
        /// <summary>
        /// Soccer groups bound to dailyFList. ExecuteLiveSummariesCommand clears and rebuilds this
        /// same instance on every load.
        /// </summary>
        public ObservableCollection<NewMyArrayGroupedX> BDailySummaries { get; set; }
        /// <summary>
        /// Basketball groups bound to dailyBList. ExecuteBLiveSummariesCommand clears and rebuilds
        /// this same instance on every load.
        /// </summary>
        public ObservableCollection<NewMyArrayGroupedX> BBDailySummaries { get; set; }
        /// <summary>
        /// Marks soccer as the selected sport. The soccer icon gets rounded corners, 2-unit padding
        /// and a dark goldenrod outline, and the basketball icon goes back to square and unpadded
        /// with a black outline.
        /// </summary>
        private void setSoccerIcon() {
            livebasketballicon.CornerRadius = 0;
            livebasketballicon.Padding = new Thickness(0, 0, 0, 0);
            livebasketballicon.OutlineColor = Color.FromHex("#000000");
            livesoccericon.CornerRadius = 5;
            livesoccericon.Padding = new Thickness(2, 2, 2, 2);
            livesoccericon.OutlineColor = Color.DarkGoldenrod;
        }
        /// <summary>
        /// Mirror image of setSoccerIcon that highlights basketball instead.
        /// </summary>
        private void setBasketballIcon() {
            livesoccericon.CornerRadius = 0;
            livesoccericon.Padding = new Thickness(0, 0, 0, 0);
            livesoccericon.OutlineColor = Color.FromHex("#000000");
            livebasketballicon.CornerRadius = 5;
            livebasketballicon.Padding = new Thickness(2, 2, 2, 2);
            livebasketballicon.OutlineColor = Color.DarkGoldenrod;
        }
        /// <summary>
        /// Replaced with a new empty list at the start of each league in the soccer loader.
        /// </summary>
        public List<NewMatchmodeldetailGrouped> lastModel { get; set; }
        /// <summary>
        /// Replaced with a new empty list at the start of each league in the basketball loader.
        /// </summary>
        public List<NewMatchmodeldetailGrouped> lastModel1 { get; set; }
        /// <summary>
        /// Last favourites response stored by the soccer loader. The basketball loader reads it
        /// without fetching its own copy, and both loaders treat null at any level as no
        /// favourites.
        /// </summary>
        public FavoritesRoot favorites { get; set; }
        /// <summary>
        /// The soccer loader appends one MainLeague for each league on every load, and nothing here
        /// clears the collection.
        /// </summary>
        public ObservableCollection<MainLeague> Socleagues { get; set; }
        public DateTime datefavs { get; set; }
        /// <summary>
        /// Set to "SOCCER" at the start of the soccer loader.
        /// </summary>
        public string IddaaTypeC = "";
        /// <summary>
        /// Selected sport, "SOC" or "BAS". The timer refreshes only this sport. Each loader changes
        /// list and empty-panel visibility only when the state matches its own sport, so work on
        /// the other sport leaves the visible panels alone.
        /// </summary>
        public string state = "";
        protected override void OnAppearing()
        {
            // Set back to "ON" before the timer starts, so a page that returns after
            // OnDisappearing refreshes again.
            timerstate = "ON";
            base.OnAppearing();
            // Starts a new 15-second refresh loop on every appearance, and the run counter inside
            // RunTimer retires any older loop.
            RunTimer(900, 0);
            // On the first appearance the constructor has already started loading, so reloading
            // only happens when data is already present.
            if (BDailySummaries.Count > 0 || BBDailySummaries.Count > 0) {
                // On a return to the page both sports reload, not only the selected one.
                ExecuteLiveSummariesCommand();
                ExecuteBLiveSummariesCommand();
                dailyFList.ItemsSource = BDailySummaries;
                dailyBList.ItemsSource = BBDailySummaries;
            }
            
            // An empty soccer collection means nothing has loaded yet or the last load found no
            // groups. IsBusy then stays set until a loader's finally block clears it.
            if (BDailySummaries.Count == 0)
            {
                this.IsBusy = true;
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The running timer's next tick sees "OFF" and returns false. The collections keep
            // their rows for the next appearance.
            timerstate = "OFF";
        }

        /// <summary>
        /// Counts RunTimer calls. Each timer captures the count when it starts and compares it on
        /// every tick.
        /// </summary>
        int timerRuns;
        async void RunTimer(double time, double stay)
        {
            // Returning false from the callback ends Device.StartTimer. Returning true schedules
            // the next tick. A timer left from an earlier appearance ends once a newer one runs.
            var run = ++timerRuns;
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                if (timerstate == "OFF" || run != timerRuns)
                {
                    return false;
                }
                else
                {
                    if (timerstate == "ON")
                    {
                        // Shows each list and hides its empty panel whenever its collection has
                        // rows, even for the sport that is not selected. A load made while the
                        // other sport was selected does not change visibility by itself.
                        if (BDailySummaries.Count > 0)
                        {
                            stcLiveNoFMatch.IsVisible = false;
                            dailyFList.IsVisible = true;
                        }
                        if (BBDailySummaries.Count > 0)
                        {
                            stcLiveNoBMatch.IsVisible = false;
                            dailyBList.IsVisible = true;
                        }

                        // Only the selected sport reloads on a tick. The other collection keeps
                        // its last contents until the page reappears.
                        if (state == "SOC")
                        {
                            ExecuteLiveSummariesCommand();
                        }
                        if (state == "BAS")
                        {
                            ExecuteBLiveSummariesCommand();
                        }
                        return true;
                    }
                    // Any timerstate value other than "ON" or "OFF" keeps the timer alive without
                    // refreshing anything.
                    return true;
                }
            });
        }
        /// <summary>
        /// Reloads the soccer list in three steps: fetch favourites, fetch the live summaries, then
        /// rebuild BDailySummaries with an optional favourites group first and one group per league
        /// after it. Each match gets a row in its league group, and a favourite also gets a second
        /// row in the favourites group.
        /// </summary>
        public async Task ExecuteLiveSummariesCommand()
        {
            IddaaTypeC = "SOCCER";
            // IsBusy is shared with the basketball loader, so whichever load finishes first clears
            // it for both.
            this.IsBusy = true;
            // matchnumber counts matches across all leagues, and ads records whether the single
            // in-list ad row has been placed. Both decide where the ad goes.
            int matchnumber = 0;
            bool ads = false;


            // Favourites are requested by device id. A failed request or parse is ignored and
            // leaves the previous value in place. A response that deserializes to null sets the
            // field to null, which the next statement treats as an empty list.
            try
            {
                favorites = JsonConvert.DeserializeObject<FavoritesRoot>(await new HttpClient().GetStringAsync($"https://api.livescores.example/api/Favorites/" + CrossDeviceInfo.Current.Id));
            }
            catch (Exception ex)
            { }

            var favMatches = (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                         ? favorites.Value.MyFavorites : new List<NotificationModel>();
            try
            {
                HttpClient clientDaily = new HttpClient();
                // Only the language part of the UI culture goes into the URL, so "tr-TR" becomes
                // "tr".
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var ContentDaily = await clientDaily.GetStringAsync($"https://api.livescores.example/api/SoccerV2/LivesummariesV2/" + lang);
                var RootObjectDaily = JsonConvert.DeserializeObject<Models.NewGroupedMatchModel.NewRootGrouped>(ContentDaily);
                
                if (RootObjectDaily != null)
                {
                    // An empty match list shows the no-match panel when soccer is selected, but
                    // the collection is still cleared and rebuilt below.
                    if (RootObjectDaily.Value.LiveMatches.Count == 0)
                    {
                        if (state == "SOC")
                        {
                            dailyFList.IsVisible = false;
                            stcLiveNoFMatch.IsVisible = true;
                        }
                    }
                    else {
                        if (state == "SOC")
                        {
                            stcLiveNoFMatch.IsVisible = false;
                            dailyFList.IsVisible = true;
                        }
                    }
                    // favoriteRowCount drives the stripe of the favourites group, while design and
                    // Itembgcolor drive the stripe of the league rows.
                    var favoriteRowCount = 0;
                    string Itembgcolor = "#d1d8e0";
                    var design = 1;
                    // Cleared and refilled in place, so the bound list sees the changes through
                    // collection notifications.
                    BDailySummaries.Clear();
                    // The favourites group is inserted only when at least one favourite exists. It
                    // can still end up empty when none of the favourites is in the live list, and
                    // is then removed after the loop.
                    if (favMatches.Count > 0)
                    {
                        NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX()
                        {
                            LeagueId = "favicon.png",
                            LeagueName = AppResources.FAVORILERIM
                        };
                        BDailySummaries.Insert(0, favoritesGroup);
                    }
                    foreach (var item in RootObjectDaily.Value.LiveMatches)
                    {
                        NewMyArrayGroupedX newItem = new NewMyArrayGroupedX()
                        {
                            LeagueId = item.LeagueId,
                            LeagueName = item.LeagueName,
                            SrLeagueId=item.SrLeagueId
                        };
                        // SrLeagueId is split on ':' and its third part becomes the numeric
                        // LeagueId, so "a:b:17" gives 17. An id with fewer than three parts, or
                        // with a non-numeric third part, throws, and the catch block then shows
                        // the empty state.
                        var srLeagueIdParts = item.SrLeagueId.Split(':');

                        MainLeague league = new MainLeague() { Id = 1, LeagueFlag = item.LeagueId, LeagueId = Convert.ToInt32(srLeagueIdParts[2]), LeagueName = item.LeagueName };
                        Socleagues.Add(league);
                        lastModel = new List<NewMatchmodeldetailGrouped>();
                        string time = "";
                        string hgoal = "";
                        string agoal = "";
                        string EventColor = "#FF0000";
                        // Each match starts from its raw time and scores in red, and its status
                        // then overrides them. The status checks compare against distinct strings,
                        // so at most one of them applies.
                        foreach (var subItem in item.LiveMatches)
                        {
                            EventColor = "#FF0000";
                            time = subItem.Time;
                            hgoal = subItem.HomeFTScore;
                            agoal = subItem.AwayFTScore;
                            // Postponed, not started, closed and canceled matches show no score,
                            // all in black. Not started keeps its kick-off time, and the others
                            // show a localized status label.
                            if (subItem.EventStatus == "postponed")
                            {
                                time = AppResources.ERT_ERTELENDİ;
                                hgoal = "";
                                agoal = "";
                                EventColor = "#000000";
                            }
                            if (subItem.EventStatus == "not_started")
                            {
                                time = subItem.Time;
                                EventColor = "#000000";
                                hgoal = "";
                                agoal = "";
                            }
                            if (subItem.EventStatus == "closed")
                            {
                                time = AppResources.KAP_KAPATILDI; ;
                                hgoal = "";
                                EventColor = "#000000";
                                agoal = "";
                            }
                            // An ended match keeps its full-time score under the localized result
                            // label in black. Any status not checked here keeps the red text, the
                            // raw time and the current scores.
                            if (subItem.EventStatus == "ended")
                            {
                                time = AppResources.MS_MAC_SONUCU;
                                EventColor = "#000000";
                                hgoal = subItem.HomeFTScore;
                                agoal = subItem.AwayFTScore;
                            }
                            if (subItem.EventStatus == "canceled")
                            {
                                time = AppResources.IPT_IPTAL_EDILDI;
                                EventColor = "#000000";
                                hgoal = "";
                                agoal = "";
                            }
                            // Alternates the stripe for every match and is not reset between
                            // leagues. A league of three rows (#d1d8e0, white, #d1d8e0) is
                            // followed by a league whose first row is white. Ad rows do not
                            // advance the stripe.
                            switch (design)
                            {
                                case 1:
                                    Itembgcolor = "#d1d8e0";
                                    design = 2;
                                    break;
                                case 2:
                                    Itembgcolor = "#FFFFFF";
                                    design = 1;
                                    break;
                            }

                           
                            // The "sr:sport_event:" prefix is removed from the match id before
                            // comparing it with favourite ids, so "sr:sport_event:123" matches a
                            // favourite whose EventId is "123".
                            bool isFavorite = favMatches.Any(x => x.EventId == subItem.EventId.Replace("sr:sport_event:", ""));
                            // The row for the league group uses the league-wide stripe, and the
                            // star is hidden for ended matches.
                            NewMatchmodeldetailGroupedX newDataGrouped = new NewMatchmodeldetailGroupedX()
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                IddaaCode = subItem.IddaaCode,
                                HomeFTScore = hgoal,
                                AwayFTScore = agoal,
                                EventId = subItem.EventId,
                                EventStatus = subItem.EventStatus,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = time,
                                Itembgcolor = Itembgcolor,
                                EventColor = EventColor,
                                Statistics = subItem.Statistics,
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage= isFavorite ? "starfilled.png" : "star.png" ,
                                IsFav= isFavorite,
                                FavImageVisible = subItem.EventStatus != "ended",
                            };
                            // This is a second instance of the same match for the favourites
                            // group. Its stripe comes from favoriteRowCount, so the pinned group
                            // alternates from its own first row and not from the match's position
                            // in its league.
                            NewMatchmodeldetailGroupedX favoriteRow = new NewMatchmodeldetailGroupedX()
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                IddaaCode = subItem.IddaaCode,
                                HomeFTScore = hgoal,
                                AwayFTScore = agoal,
                                EventId = subItem.EventId,
                                EventStatus = subItem.EventStatus,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = time,
                                Itembgcolor = favoriteRowCount % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventColor = EventColor,
                                Statistics = subItem.Statistics,
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage = isFavorite ? "starfilled.png" : "star.png",
                                IsFav = isFavorite,
                                FavImageVisible = subItem.EventStatus != "ended",
                            };
                          
                            if (isFavorite)
                            {
                                // When isFavorite is true, favMatches is non-empty, so the favourites
                                // group was inserted at index 0 above. Index 0 is therefore the
                                // favourites group here and never a league.
                                BDailySummaries[0].Add(favoriteRow);
                                favoriteRowCount++;
                            }
                            newItem.Add(newDataGrouped);


                            // The ad row goes right after the fourth match overall, which can fall
                            // inside any league. With 2, 1 and 3 matches across three leagues, it
                            // lands in the third league after that league's first match.
                            matchnumber++;
                            if (matchnumber > 3 && !ads)
                            {
                                NewMatchmodeldetailGroupedX adRow = new NewMatchmodeldetailGroupedX()
                                {
                                    AdVisible = true,
                                    AdPlace = "LiveMatchListCenter",
                                    HomeName = "",
                                    AwayName = ""
                                };
                                newItem.Add(adRow);
                                ads = true;
                            }
                        }
                        BDailySummaries.Add(newItem);
                    }
                    // Drops the first group when it has no rows; this is the favourites group when
                    // none of the favourites is live. Indexing element 0 requires at least one
                    // group to exist.
                    if (BDailySummaries[0].Count == 0)
                    {
                        BDailySummaries.RemoveAt(0);
                    }
                    // With three or fewer matches the ad was never placed inside the loop, so it
                    // is appended to the last group instead. Two matches in one league give match,
                    // match, ad.
                    if (matchnumber <= 3)
                    {
                        NewMatchmodeldetailGroupedX adRow = new NewMatchmodeldetailGroupedX()
                        {
                            AdVisible = true,
                            AdPlace = "LiveMatchListCenter",
                            HomeName = "",
                            AwayName = ""
                        };
                        BDailySummaries[BDailySummaries.Count - 1].Add(adRow);
                        ads = true;

                    }
                    // Rebinds the list on the main thread once the rebuild is done, using the same
                    // collection instance that the constructor bound.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        dailyFList.ItemsSource = BDailySummaries;
                    });
                }
                else {
                    // A null response shows the no-match panel and raises the separate ad block to
                    // 250 units, giving its banner the same ad place as the in-list ad row.
                    FAds.HeightRequest = 250;
                    FAds.Children[0].HeightRequest = 250;
                    fcenterbanner.AdPlace = "LiveMatchListCenter";
                    fcenterbanner.HeightRequest = 250;
                    FAds.IsVisible = true;
                    dailyFList.IsVisible = false;
                    stcLiveNoFMatch.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while fetching, parsing or building the rows shows the same empty
                // state as a null response.
                FAds.HeightRequest = 250;
                FAds.Children[0].HeightRequest = 250;
                fcenterbanner.AdPlace = "LiveMatchListCenter";
                fcenterbanner.HeightRequest = 250;
                FAds.IsVisible = true;
                dailyFList.IsVisible = false;
                stcLiveNoFMatch.IsVisible = true;
            }
            finally
            {
                // Runs after both success and failure, so this load always clears the busy
                // indicator when it ends.
                this.IsBusy = false;
            }
        }
        /// <summary>
        /// Basketball counterpart of the soccer loader. It fills BBDailySummaries from the
        /// basketball summaries endpoint using the same favourites group, striping and ad
        /// placement. It fetches no favourites itself and uses the favorites field as last set by
        /// the soccer loader.
        /// </summary>
        public async Task ExecuteBLiveSummariesCommand()
        {
            this.IsBusy = true;
            int matchnumber = 0;
            bool ads = false;
            try
            {
                HttpClient clientDaily = new HttpClient();
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The language segment is appended directly after "LiveSummaries" in the path.
                var ContentDaily = await clientDaily.GetStringAsync($"https://api.livescores.example/api/NBasketball/LiveSummaries" + lang);

                var RootObjectDaily = JsonConvert.DeserializeObject<Models.GroupedMatchesModel.RootGrouped>(ContentDaily);

                if (RootObjectDaily != null)
                {
                    // As with soccer, an empty list switches visibility only when basketball is
                    // selected, and the collection is still rebuilt.
                    if (RootObjectDaily.Value.myArray.Count == 0)
                    {
                        if (state == "BAS")
                        {
                            dailyBList.IsVisible = false;
                            stcLiveNoBMatch.IsVisible = true;
                        }
                    }
                    else {
                        if (state == "BAS")
                        {
                            stcLiveNoBMatch.IsVisible = false;
                            dailyBList.IsVisible = true;
                        }
                    }
                    var favoriteRowCount = 0;
                    string Itembgcolor = "#d1d8e0";
                    var design = 1;
                    BBDailySummaries.Clear();
                    // Read from the shared favorites field, with null at any level treated as no
                    // favourites.
                    var favMatches = (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                    ? favorites.Value.MyFavorites : new List<NotificationModel>();
                    if (favMatches.Count > 0)
                    {
                        NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX()
                        {
                            LeagueId = "favicon.png",
                            LeagueName = AppResources.FAVORILERIM
                        };
                        BBDailySummaries.Insert(0, favoritesGroup);
                    }
                    foreach (var item in RootObjectDaily.Value.myArray)
                    {
                        NewMyArrayGroupedX newItem = new NewMyArrayGroupedX()
                        {
                            LeagueId = item.leagueId,
                            LeagueName = item.leagueName,
                            SrLeagueId = item.srLeagueId
                        };

                        lastModel1 = new List<NewMatchmodeldetailGrouped>();
                        string time = "";
                        string hgoal = "";
                        string agoal = "";
                        string EventColor = "#FF0000";
                        // Same status mapping as soccer, except that a postponed match keeps the
                        // red text colour.
                        foreach (var subItem in item.matchmodeldetails)
                        {
                            EventColor = "#FF0000";
                            time = subItem.time;
                            hgoal = subItem.scoreHome;
                            agoal = subItem.scoreAway;
                            if (subItem.status == "postponed")
                            {
                                time = AppResources.ERT_ERTELENDİ;
                                hgoal = "";
                                agoal = "";
                            }
                            if (subItem.status == "not_started")
                            {
                                time = subItem.time;
                                EventColor = "#000000";
                                hgoal = "";
                                agoal = "";
                            }
                            if (subItem.status == "closed")
                            {
                                time = AppResources.KAP_KAPATILDI; ;
                                hgoal = "";
                                EventColor = "#000000";
                                agoal = "";
                            }
                            if (subItem.status == "ended")
                            {
                                time = AppResources.MS_MAC_SONUCU;
                                hgoal = subItem.scoreHome;
                                EventColor = "#000000";
                                agoal = subItem.scoreAway;
                            }
                            if (subItem.status == "canceled")
                            {
                                time = AppResources.IPT_IPTAL_EDILDI;
                                EventColor = "#000000";
                                hgoal = "";
                                agoal = "";
                            }
                            // The stripe here also carries on across leagues and skips ad rows.
                            switch (design)
                            {
                                case 1:
                                    Itembgcolor = "#d1d8e0";
                                    design = 2;
                                    break;
                                case 2:
                                    Itembgcolor = "#FFFFFF";
                                    design = 1;
                                    break;
                            }

                           
                            // Compared without the "sr:sport_event:" prefix, as in the soccer
                            // loader.
                            bool isFavorite = favMatches.Any(x => x.EventId == subItem.eventId.Replace("sr:sport_event:", ""));
                            // Basketball rows carry no red-card values, and their IddaaCode comes
                            // from IddaaId.
                            NewMatchmodeldetailGroupedX newDataGrouped = new NewMatchmodeldetailGroupedX()
                            {
                                HomeName = subItem.homeName,
                                AwayName = subItem.awayName,
                                HomeFTScore = hgoal,
                                AwayFTScore = agoal,
                                EventId = subItem.eventId,
                                IsIddaaLive = subItem.isIddaaLive,
                                EventStatus = subItem.status,
                                Time = time,
                                IddaaCode=subItem.IddaaId,
                                Itembgcolor = Itembgcolor,
                                EventColor = EventColor,
                                Statistics = subItem.statistic,
                                FavImage = isFavorite ? "starfilled.png" : "star.png",
                                IsFav = isFavorite,
                                FavImageVisible = subItem.status != "ended",
                            };
                            NewMatchmodeldetailGroupedX favoriteRow = new NewMatchmodeldetailGroupedX()
                            {
                                HomeName = subItem.homeName,
                                AwayName = subItem.awayName,
                                HomeFTScore = hgoal,
                                AwayFTScore = agoal,
                                EventId = subItem.eventId,
                                IsIddaaLive = subItem.isIddaaLive,
                                EventStatus = subItem.status,
                                Time = time,
                                IddaaCode = subItem.IddaaId,
                                Itembgcolor = favoriteRowCount % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventColor = EventColor,
                                Statistics = subItem.statistic,
                                FavImage = isFavorite ? "starfilled.png" : "star.png",
                                IsFav = isFavorite,
                                FavImageVisible = subItem.status != "ended",
                            };
                            if (isFavorite)
                            {
                                // As with soccer, index 0 is the favourites group whenever isFavorite
                                // is true.
                                BBDailySummaries[0].Add(favoriteRow);
                                favoriteRowCount++;
                            }

                            newItem.Add(newDataGrouped);


                            // The single in-list ad goes after the fourth basketball match
                            // overall, as in the soccer loader.
                            matchnumber++;
                            if (matchnumber > 3 && !ads)
                            {
                                NewMatchmodeldetailGroupedX adRow = new NewMatchmodeldetailGroupedX()
                                {
                                    AdVisible = true,
                                    AdPlace = "LiveMatchListCenter",
                                    HomeName = "",
                                    AwayName = ""
                                };
                                newItem.Add(adRow);
                                ads = true;
                            }
                        }
                        BBDailySummaries.Add(newItem);
                    }
                    // Removes an empty first group, normally the favourites group when no
                    // favourite is live.
                    if (BBDailySummaries[0].Count == 0)
                    {
                        BBDailySummaries.RemoveAt(0);
                    }
                    // Three or fewer matches put the ad row at the end of the last group.
                    if (matchnumber <= 3)
                    {
                        NewMatchmodeldetailGroupedX adRow = new NewMatchmodeldetailGroupedX()
                        {
                            AdVisible = true,
                            AdPlace = "LiveMatchListCenter",
                            HomeName = "",
                            AwayName = ""
                        };
                        BBDailySummaries[BBDailySummaries.Count - 1].Add(adRow);
                        ads = true;

                    }
                    // Rebinds dailyBList on the main thread after the rebuild.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        dailyBList.ItemsSource = BBDailySummaries;
                    });
                }
                else {
                    // A null response shows the basketball empty panel and a 250-unit ad block.
                    BAds.IsVisible = true;
                    BAds.HeightRequest = 250;
                    BAds.Children[0].HeightRequest = 250;
                    bcenterbanner.AdPlace = "LiveMatchListCenter";
                    bcenterbanner.HeightRequest = 250;
                    dailyBList.IsVisible = false;
                    stcLiveNoBMatch.IsVisible = true;
                }

            }
            catch (Exception ex)
            {
                // Any exception while loading or building the rows gives the same basketball empty
                // state as a null response.
                BAds.IsVisible = true;
                BAds.HeightRequest = 250;
                BAds.Children[0].HeightRequest = 250;
                bcenterbanner.AdPlace = "LiveMatchListCenter";
                bcenterbanner.HeightRequest = 250;
                dailyBList.IsVisible = false;
                stcLiveNoBMatch.IsVisible = true;
            }
            finally
            {
                this.IsBusy = false;
            }
        }

    }
}
