/*
 * Shows one day's soccer matches grouped by league, with a favorites group on top, and lets the
 * user search, change the day, mark favorites and open match or league pages.
 * ExecuteDailySummariesCommand loads the device's favorites and the day's grouped matches from the
 * API. It turns each match into a display row in BDailySummaries, and the list view binds to that
 * collection. The appearing event, the date picker and the previous and next day taps all reload
 * through that method, and the day they load comes from dateglobal. The favorite toggle edits
 * BDailySummaries[0] and the favorites object in place, so it depends on the layout the last load
 * built.
 */
using jalraren.Models;
using jalraren.Models.MainLeagues;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Lottie.Forms;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.TextToSpeech;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views {
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class MatchResultGroupedPage : ContentPage {
        
        /// <summary>
        /// Grouped rows bound to dailyFList. When any favorite exists, index 0 is the favorites
        /// group, and the favorite toggle relies on that position.
        /// </summary>
        public ObservableCollection<NewMyArrayGroupedX> BDailySummaries { get; set; }
        
        public ObservableCollection<MainLeague> leagues { get; set; }
        
        public List<NewMatchmodeldetailGrouped> lastModel { get; set; }
        
        public List<NewMatchmodeldetailGrouped> lastModel1 { get; set; }
        
        /// <summary>
        /// The day the page currently shows. Every reload, the header text and the previous and
        /// next day taps are based on it.
        /// </summary>
        public DateTime datefavs { get; set; }
        
        public DateTime dateglobal { get; set; }
        
        /// <summary>
        /// Favorites response from the last load. The favorite toggle later adds to and removes
        /// from its MyFavorites list directly.
        /// </summary>
        public FavoritesRoot favorites { get; set; }
        
        private string timerstate { get; set; }
        
        public Command pointtable { get; set; }

        /// <summary>
        /// Because this nested enum has the same name as the Xamarin.Forms type, the constructor
        /// must qualify Xamarin.Forms.ListViewCachingStrategy to reach the library's enum.
        /// </summary>
        public enum ListViewCachingStrategy {
            
            RetainElement = 0,
            
            RecycleElement = 1,
            
            RecycleElementAndDataTemplate = 2,
        }
        
        public StackLayout lastCell;

        public MatchResultGroupedPage() {
            this.InitializeComponent();
            // Sizes the list from the main page's height, leaving 150 units for the header and the
            // date row above it.
            this.dailyFList.HeightRequest = Application.Current.MainPage.Height - 150;            
            this.dateglobal = DateTime.Now;
            // The header shows the day as dd.MM.yyyy, while the API calls use yyyy-MM-dd.
            this.tarih.Text = this.dateglobal.ToString("dd.MM.yyyy");
            this.Title = AppResources.FUTBOL;
            this.datefavs = System.DateTime.Now;
            this.BDailySummaries = new ObservableCollection<NewMyArrayGroupedX>();
            this.lastModel1 = new List<NewMatchmodeldetailGrouped>();
            this.lastModel = new List<NewMatchmodeldetailGrouped>();
            this.leagues = new ObservableCollection<MainLeague>();

            var allmatches = new ListView(Xamarin.Forms.ListViewCachingStrategy.RecycleElement);
            this.BDailySummaries.Clear();
            this.timerstate = "ON";

        }

        /// <summary>
        /// Loads the matches for date, which must be in yyyy-MM-dd form, and rebuilds
        /// BDailySummaries. It decides which of dailyFList, NoMatch and stcNoMatch are visible, and
        /// the finally block clears the busy flag and the loading overlay on every path.
        /// </summary>
        public async Task ExecuteDailySummariesCommand(string date) {

            this.IsBusy = true;            
            // The overlay is shown through the main thread because the method can be started from
            // a fire-and-forget call.
            Device.BeginInvokeOnMainThread(async () => {
                this.popupLoadingView.IsVisible = true;
            });

            try
            {
                // Favorites are requested per device id. A failure here is swallowed, so the
                // matches still load and favorites keeps its previous value, which is null on a
                // first failed load.
                HttpClient favoritesClient = new HttpClient();

                this.favorites = JsonConvert.DeserializeObject<FavoritesRoot>(await favoritesClient.GetStringAsync("https://api.matchfeed.example/api/Favorites/" + CrossDeviceInfo.Current.Id));
            }
            catch
            {

            }
            // Falls back to an empty list so that the favorite lookups below work even when
            // favorites or any nested part is null.
            var favMatches = favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null ? favorites.Value.MyFavorites : new List<NotificationModel>();
            try {
                this.dailyFList.IsVisible = true;
                this.NoMatch.IsVisible = false;
  
                int matchnumber = 0;

                bool ads = false;

                HttpClient hClient = new HttpClient();

                // Takes only the language part of the UI culture, for example "tr-TR" becomes
                // "tr", and the API uses it to localize league names.
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];

                var dailyMatches = JsonConvert.DeserializeObject<NewRootGrouped>(await hClient.GetStringAsync("https://api.matchfeed.example/api/SoccerV2/DailySummariesV2/" + lang + "?date=" + date));                

                this.BDailySummaries.Clear();

                if (dailyMatches != null) {
                    // ix and bgcolor alternate row colors across every league of the day, because
                    // ix is not reset per league. favIndex alternates the favorites group
                    // separately.
                    int ix = 1;
                    string bgcolor = "#d1d8e0";
                    int favIndex = 0;

                    // The empty favorites group is inserted first so that BDailySummaries[0]
                    // exists before the loop adds favorite rows to it.
                    if (favMatches.Count > 0)
                    {
                        NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX
                        {
                            LeagueId = "favicon.png",
                            LeagueName = AppResources.FAVORILERIM
                        };

                        this.BDailySummaries.Insert(0, favoritesGroup);
                    }

                    foreach (NewMyArrayGrouped data in dailyMatches.Value.LiveMatches)
                    {
                        NewMyArrayGroupedX leagueGroup = new NewMyArrayGroupedX
                        {
                            LeagueId = data.LeagueId,
                            LeagueName = data.LeagueName,
                            SrLeagueId = data.SrLeagueId
                        };

                        this.lastModel1 = new List<NewMatchmodeldetailGrouped>();
                        string eventTime = "";
                        string homeScore = "";
                        string awayScore = "";
                        string scoreSeparator = "";

                        foreach (NewMatchmodeldetailGrouped subItem in data.LiveMatches)
                        {

                            // Defaults to the postponed label, so a status that matches none of
                            // the six checks below displays as postponed with a "v" separator.
                            eventTime = AppResources.ERT_ERTELENDİ;
                            homeScore = "";
                            awayScore = "";
                            scoreSeparator = "v";

                            if (subItem.EventStatus == "postponed")
                            {
                                eventTime = AppResources.ERT_ERTELENDİ;
                                homeScore = "";
                                awayScore = "";
                                scoreSeparator = "v";
                            }

                            if (subItem.EventStatus == "not_started")
                            {
                                eventTime = subItem.Time;
                                homeScore = "";
                                awayScore = "";
                                scoreSeparator = "v";
                            }

                            // A running match shows its minute and score; scoreSeparator is the separator
                            // drawn between the scores.
                            if (subItem.EventStatus == "live")
                            {
                                eventTime = subItem.Time;
                                homeScore = subItem.HomeFTScore;
                                awayScore = subItem.AwayFTScore;
                                scoreSeparator = "-";
                            }

                            if (subItem.EventStatus == "closed")
                            {
                                eventTime = AppResources.KAP_KAPATILDI;
                                homeScore = "";
                                awayScore = "";
                                scoreSeparator = "-";
                            }

                            if (subItem.EventStatus == "ended")
                            {
                                eventTime = AppResources.MS_MAC_SONUCU;
                                homeScore = subItem.HomeFTScore;
                                awayScore = subItem.AwayFTScore;
                                scoreSeparator = "-";
                            }

                            if (subItem.EventStatus == "canceled")
                            {
                                eventTime = AppResources.IPT_IPTAL_EDILDI;
                                homeScore = "";
                                awayScore = "";
                                scoreSeparator = "v";
                            }

                            // Flips between grey and white for each match. Example: the first
                            // match gets #d1d8e0 and ix becomes 2, so the second match gets
                            // #FFFFFF and ix goes back to 1.
                            switch (ix)
                            {
                                case 1:
                                    bgcolor = "#d1d8e0";
                                    ix = 2;
                                    break;
                                case 2:
                                    bgcolor = "#FFFFFF";
                                    ix = 1;
                                    break;
                            }

                            // Stored favorites keep the event id without its "sr:sport_event:"
                            // prefix, so the prefix is removed before comparing.
                            var isFavorite = favMatches.Any(x => x.EventId == subItem.EventId.Replace("sr:sport_event:", ""));

                            // The league row's EventStatus holds the score separator rather than
                            // the raw status. The star is visible only for matches that have not
                            // started.
                            var leagueRow = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                HomeFTScore = homeScore,
                                AwayFTScore = awayScore,
                                EventId = subItem.EventId,
                                IddaaCode = subItem.IddaaCode,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = eventTime,
                                HomeId = subItem.HomeId,
                                AwayId = subItem.AwayId,
                                Itembgcolor = bgcolor,
                                EventStatus = scoreSeparator,
                                HomeFontAttr = "FontRobotoR",
                                AwayFontAttr = "FontRobotoR",
                                EventColor = subItem.EventStatus == "live" ? "#ff0000" : "#000000",
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage = isFavorite ? "starfilled.png" : "star.png",
                                IsFav = isFavorite,
                                FavImageVisible = subItem.EventStatus == "not_started" ? true : false,
                                AdVisible = false
                            };


                            // A second row object for the favorites group, with its own
                            // alternating color by favIndex and its star always visible.
                            var favoriteRow = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                HomeFTScore = homeScore,
                                AwayFTScore = awayScore,
                                EventId = subItem.EventId,
                                IddaaCode = subItem.IddaaCode,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = eventTime,
                                HomeId = subItem.HomeId,
                                AwayId = subItem.AwayId,
                                EventColor = subItem.EventStatus == "live" ? "#ff0000" : "#000000",
                                Itembgcolor = favIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventStatus = scoreSeparator,
                                HomeFontAttr = "FontRobotoR",
                                AwayFontAttr = "FontRobotoR",
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage = isFavorite ? "starfilled.png" : "star.png",
                                IsFav = isFavorite,
                                FavImageVisible = true,
                                AdVisible = false
                            };

                            // A favorite match appears twice, once in the favorites group and once
                            // in its league group. The favorites group is sure to exist here
                            // because isFavorite can only be true when favMatches is non-empty.
                            if (isFavorite)
                            {
                                this.BDailySummaries[0].Add(favoriteRow);
                                favIndex++;
                            }

                            // For an ended match with both scores present, only the winner's name
                            // is drawn bold. Example: 2-1 makes the home name FontRobotoB and
                            // leaves the away name FontRobotoR, while a draw keeps both regular.
                            if (subItem.EventStatus == "ended" && !string.IsNullOrWhiteSpace(leagueRow.HomeFTScore) && !string.IsNullOrWhiteSpace(leagueRow.AwayFTScore) ) { 
                                int homeGoals = Convert.ToInt32(leagueRow.HomeFTScore);                                
                                int awayGoals = Convert.ToInt32(leagueRow.AwayFTScore);

                                if (homeGoals == awayGoals)
                                {
                                    leagueRow.HomeFontAttr = leagueRow.AwayFontAttr = "FontRobotoR";
                                }
                                else {
                                    leagueRow.HomeFontAttr = homeGoals > awayGoals ? "FontRobotoB" : "FontRobotoR";
                                    leagueRow.AwayFontAttr = awayGoals > homeGoals ? "FontRobotoB" : "FontRobotoR";
                                }                           
                            }

                            leagueGroup.Add(leagueRow);
                            matchnumber++;
                            // A single ad row is inserted right after the fourth match of the day,
                            // counted across leagues, inside whichever league that match belongs
                            // to. The ads flag stops further ad rows.
                            if(matchnumber > 3 && !ads)                            {

                                // Ad rows have empty team names, so the search filter never
                                // matches them.
                                var adRow = new NewMatchmodeldetailGroupedX
                                {
                                    AdVisible = true,
                                    AdPlace = "SoccerMatchListCenter",
                                    HomeName = "",
                                    AwayName = ""
                                };

                                leagueGroup.Add(adRow);
                                ads = true;
                            }                           
                        }

                        this.BDailySummaries.Add(leagueGroup);

                    }

                    // When no match of the day is a favorite, the favorites group added above is
                    // still empty at index 0 and is dropped here.
                    if (this.BDailySummaries[0].Count == 0)
                    {
                        this.BDailySummaries.RemoveAt(0);
                    }

                    // The collection is assigned to the list on the main thread because the
                    // binding changes the UI.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        this.dailyFList.ItemsSource = this.BDailySummaries;
                    });


                    // No groups means the day has no matches, so the list is hidden and the empty
                    // view with its ad is shown.
                    if (this.BDailySummaries.Count ==0)
                    {
                        this.dailyFList.IsVisible = false;
                        this.stcNoMatch.IsVisible = true;
                        this.NoMatch.IsVisible = true;
                        this.errimg.AdPlace = "SoccerMatchListCenter";
                    }
                    else
                    {
                        // With fewer than four matches no ad row went into the list, so NoMatch
                        // and its ad place are shown under the list while stcNoMatch stays hidden.
                        if (matchnumber < 4)
                        {
                            this.NoMatch.IsVisible = true;                        
                            this.stcNoMatch.IsVisible = false;                            
                            this.errimg.AdPlace = "SoccerMatchListCenter";            
                        }
                    }
                }
                
                return;
            }catch(Exception ex)
            {
                // Any failure while loading, parsing or building rows, such as a non-numeric
                // score, ends in the same empty state as a day with no matches.
                this.dailyFList.IsVisible = false;
                this.stcNoMatch.IsVisible = true;
                this.NoMatch.IsVisible = true;
                this.errimg.AdPlace = "SoccerMatchListCenter";
                return;
            }
            finally {                
                this.IsBusy = false;
                this.popupLoadingView.IsVisible = false;
            }
        }


        /// <summary>
        /// Reloads the shown day every time the page appears, so changes made on other pages, such
        /// as favorites, are picked up.
        /// </summary>
        protected override void OnAppearing() {

            base.OnAppearing();
            Device.BeginInvokeOnMainThread(async () =>
            {
                await ExecuteDailySummariesCommand(this.dateglobal.ToString("yyyy-MM-dd"));
            });
            // Marks the page busy while nothing is loaded yet. The load's finally block resets the
            // flag.
            if (this.BDailySummaries.Count == 0) {                
                this.IsBusy = true;
            }
        }


        private void ReadText(string text) {
            // The task returned by Speak is discarded, so speech runs without this method waiting
            // for it.
            _ = CrossTextToSpeech.Current.Speak(text, null, null, null, null, default);
        }

        /// <summary>
        /// Filters the list by case-insensitive substring match on home or away team names. Empty
        /// or whitespace text restores the full BDailySummaries.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e) {
            this.dailyFList.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                this.dailyFList.ItemsSource = this.BDailySummaries;
            }
            else
            {
                // Builds new group objects that contain only the matching rows. The rows are the
                // same objects as in BDailySummaries, so favorite changes made while filtering
                // affect both.
                ObservableCollection<NewMyArrayGroupedX> groups = new ObservableCollection<NewMyArrayGroupedX>();
                // Only groups with at least one matching row are kept, so no empty league header
                // appears in the filtered list.
                foreach (var item in this.BDailySummaries.Where(x => x.Any(match => match.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || match.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))))
                {
                    NewMyArrayGroupedX group = new NewMyArrayGroupedX();
                    group.LeagueId = item.LeagueId;
                    group.SrLeagueId = item.SrLeagueId;
                    group.LeagueName = item.LeagueName;

                    foreach (var subItem in item)
                    {
                        if (subItem.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || subItem.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))
                        {
                            group.Add(subItem);
                        }
                    }
                    groups.Add(group);
                }
                this.dailyFList.ItemsSource = groups;
            }
            this.dailyFList.EndRefresh();
        }

        private async void liveClose_Clicked(object sender, EventArgs e) {

            await this.Navigation.PopModalAsync();

        }

        /// <summary>
        /// Opens the match detail page for the tapped row, with the last flag set to false whatever
        /// the row's betting code is.
        /// </summary>
        private async void tappedDailyA_Tapped(object sender, EventArgs e) {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    this.animationview.PlayAnimation();
                    this.popupLoadingView.IsVisible = true;

                    // The row's EventStatus carries the score separator set while loading, and
                    // that value is passed on as the status.
                    var match = ((NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext);

                    await this.Navigation.PushAsync(new NewCouruselViewTest(match.EventId, match.EventStatus, match.Statistics, match.IddaaCode, "SOCCER", "NO", false));
                });
            }
            catch (Exception)
            {                
            }
        }

        private void ViewCell_Tapped(object sender, EventArgs e)
        {
        }

        async private void dateiconX_Tapped(object sender, EventArgs e) {

            // The picker starts on the shown day and allows a range from two years before it to
            // two years after it.
            var selectedDateView = new DatePickerPopup(new CalendarGlobalData { Parent = this, ShowBy = CalendarGlobalData.ViewType.YearView }, this.dateglobal, this.dateglobal.AddYears(-2), this.dateglobal.AddYears(2));
            
            // The selected date goes through SetDateFromModalPage, which reloads only when the day
            // changes.
            selectedDateView.DateSelected += SetDateFromModalPage;
            await PopupNavigation.Instance.PushAsync(selectedDateView);
        }

        private void SetDateFromModalPage(object sender, DateTime selectedDate)
        {
            // The reload only runs when the day differs from the shown date. Picking the same day
            // leaves the list as it is.
            if (selectedDate.Date != this.dateglobal.Date)
            {
                this.dateglobal = selectedDate;
                this.tarih.Text = this.dateglobal.ToString("dd.MM.yyyy");
                // The reload is not awaited, so the handler returns while the loading overlay and
                // the list update on their own.
                _ = ExecuteDailySummariesCommand(selectedDate.ToString("yyyy-MM-dd"));
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the favorite state of the tapped row. Adding registers it with the API and the
        /// notification helper and puts the same row object into the favorites group. Removing does
        /// the reverse and resets the star on the league row.
        /// </summary>
        async private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                var tappedView = (BindableObject)sender;
                var item = ((NewMatchmodeldetailGroupedX)tappedView.BindingContext);
                item.IsFav = !item.IsFav;

                item.FavImage = (item.IsFav) ? "starfilled.png" : "star.png";
                if (item.IsFav)
                {
                    try
                    {
                        // Registers the favorite for this device with the goal, red card and VAR
                        // flags set, and stores the event id without its prefix, matching the
                        // lookup done while loading.
                        var notification = new NotificationModel();
                        notification.date = System.DateTime.Now;
                        notification.EventId = item.EventId.Replace("sr:sport_event:", "");
                        notification.Goal = true;
                        notification.Platform = Device.RuntimePlatform;
                        notification.Red = true;
                        notification.UpdateDate = System.DateTime.Now;
                        notification.UUID = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id;
                        notification.VAR = true;

                        HttpClient hClient = new HttpClient();
                        string REST_URL = String.Format("https://api.matchfeed.example/api/Favorites/New");

                        var json = JsonConvert.SerializeObject(notification);

                        var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                        var response = await hClient.PostAsync(REST_URL, httpContent);
                        var content = await response.Content.ReadAsStringAsync();

                        // Creates the favorites group when the top group is a league, which
                        // happens when the day loaded with no favorites.
                        if (this.BDailySummaries[0].LeagueName != AppResources.FAVORILERIM)
                        {
                            NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX
                            {
                                LeagueId = "favicon.png",
                                LeagueName = AppResources.FAVORILERIM
                            };

                            this.BDailySummaries.Insert(0, favoritesGroup);
                        }

                        // The favorites group receives the league row object itself rather than a
                        // copy, so its colors are the league's and toggling the star changes both
                        // places.
                        this.BDailySummaries[0].Add(item);

                        // Sorts the favorites group by EventId using Move, so the
                        // ObservableCollection reports moves instead of being replaced. Example:
                        // with ids b and a, sorted is [a, b], and the loop moves a from index 1 to
                        // 0.
                        var sorted = this.BDailySummaries[0].OrderBy(x => x.EventId).ToList();
                        for (int i = 0; i < sorted.Count; i++) { this.BDailySummaries[0].Move(this.BDailySummaries[0].IndexOf(sorted[i]), i); }

                        await Helper.NotificationHelper.AddAsync(item.EventId.Replace("sr:sport_event:", ""), this.favorites);

                        // Keeps the local favorites list in step with the server, so later loads
                        // and removals see the new entry. It needs favorites and its Value to be
                        // non-null.
                        this.favorites.Value.MyFavorites.Add(notification);

                        return;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                try
                {
                    HttpClient hClient = new HttpClient();

                    // Asks the API to clear this device's favorite for the event, using the
                    // prefix-free id.
                    await hClient.GetStringAsync("https://api.matchfeed.example/api/Favorites/Clear/" + CrossDeviceInfo.Current.Id + "/" + item.EventId.Replace("sr:sport_event:", ""));

                    // Looks for the row in the favorites group by EventId. It can be a copy made
                    // by the load or the league row itself when it was added by a tap.
                    var favoriteItem = this.BDailySummaries[0].FirstOrDefault(x => x.EventId == item.EventId);
                    if (favoriteItem != null)
                    {
                        this.BDailySummaries[0].Remove(favoriteItem);

                        await Helper.NotificationHelper.RemoveAsync(favoriteItem.EventId.Replace("sr:sport_event:", ""), this.favorites);

                        this.favorites.Value.MyFavorites.Remove(this.favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == favoriteItem.EventId.Replace("sr:sport_event:", "")));

                        // The favorites group is removed once it is empty, so index 0 becomes the
                        // first league again.
                        if (this.BDailySummaries[0].Count == 0)
                        {
                            this.BDailySummaries.RemoveAt(0);
                        }
                    }

                    // Finds the first group that still holds the event, which is its league group
                    // now that the favorites entry is gone, and resets that row's star.
                    var leagueRow = this.BDailySummaries.Where(x => x.Any(match => match.EventId == item.EventId)).FirstOrDefault().FirstOrDefault(match => match.EventId == item.EventId);

                    leagueRow.IsFav = false;
                    leagueRow.FavImage = "star.png";

                    // Reassigns the source so that the list shows the changed groups.
                    this.dailyFList.ItemsSource = this.BDailySummaries;
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
               
            }
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {

            var match = ((NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext);
            // The detail page is told there is betting data when the row's IddaaCode is not an
            // empty string.
            bool iddaa = match.IddaaCode != "" ? true : false;

            await this.Navigation.PushAsync(new NewCouruselViewTest(match.EventId, match.EventStatus, match.Statistics, match.IddaaCode, "SOCCER", "NO", iddaa ));
        }        

        async private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            try
            {
                // Opens the league page for a tapped group header. The numeric league id is the
                // third ':'-separated part of SrLeagueId, for example "a:b:17" gives 17.
                var leagueGroup = (NewMyArrayGroupedX)((Grid)sender).BindingContext;
                var splitText = leagueGroup.SrLeagueId.Split(':');
                // Id is fixed at 1. A header without a third part or with a non-numeric part
                // throws, and the empty catch below swallows it, so nothing opens.
                var league = new MainLeague
                {
                    LeagueFlag = leagueGroup.LeagueId,
                    Id = 1,
                    LeagueName = leagueGroup.LeagueName,
                    LeagueId = Convert.ToInt32(splitText[2])

                };
                // The id 58428 opens Euro2020LeftPage instead of the generic LeaguesPage.
                if (league.LeagueId.ToString() != "58428")
                {
                    await this.Navigation.PushAsync(new LeaguesPage(league.LeagueId.ToString(), league.LeagueFlag, league.LeagueName, false));
                }
                else
                {
                    await this.Navigation.PushAsync(new Euro2020LeftPage(league.LeagueId.ToString()));
                }
            }
            catch (Exception)
            {                
            }
        }
        
        /// <summary>
        /// Steps to the previous day. The new date always differs from the shown one, so
        /// SetDateFromModalPage always reloads.
        /// </summary>
        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            this.SetDateFromModalPage(sender, this.dateglobal.AddDays(-1));
        }

        /// <summary>
        /// Steps to the next day the same way, through SetDateFromModalPage, so the header and the
        /// list stay in step with dateglobal.
        /// </summary>
        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            this.SetDateFromModalPage(sender, this.dateglobal.AddDays(1));
        }
    }
}
