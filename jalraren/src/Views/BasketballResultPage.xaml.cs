/*
 * Code-behind for a page that shows one day's basketball matches, grouped by league, with a
 * favorites group pinned on top. ExecuteDailySummariesCommand fetches the device's favorites and
 * the day's summaries from the web API. It turns each match into a row with a status text, scores,
 * zebra colour and star, and fills BBDailySummaries, which the list binds to. The date arrows, the
 * date picker and OnAppearing all reload through that method. The search box, the star toggle and
 * the header taps read or change that same collection, and BBDailySummaries[0] is the favorites
 * group whenever one exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Helper;
using jalraren.Models;
using jalraren.Models.GroupedMatchesModel;
using jalraren.Models.MainLeagues;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasketballResultPage : ContentPage
    {
        /// <summary>
        /// Grouped source for dailyFList. When present, the favorites group sits at index 0 and
        /// every other entry is one league with its rows.
        /// </summary>
        public ObservableCollection<MyArrayGroupedX> BBDailySummaries { get; set; }
        public List<MatchmodeldetailGrouped> BBDailylastModel { get; set; }
        public List<MatchmodeldetailGrouped> BBDailylastModel1 { get; set; }
        /// <summary>
        /// Device favorites from the last successful fetch. The star toggle also adds to and
        /// removes from Value.MyFavorites locally.
        /// </summary>
        public FavoritesRoot favorites { get; set; }
        /// <summary>
        /// Day whose matches are shown and loaded. It starts as today and moves with the arrows and
        /// the date picker.
        /// </summary>
        public DateTime dateglobal { get; set; }

        public BasketballResultPage()
        {
            InitializeComponent();

            // The list height is the main page height minus 150. For example, an 800-unit page
            // gives a 650-unit list.
            dailyFList.HeightRequest = (Application.Current.MainPage.Height - 150);
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            Title = AppResources.BASKETBOL;
            dateglobal = DateTime.Now;
            tarih.Text = dateglobal.ToString("dd.MM.yyyy");
            favorites = new FavoritesRoot();
            BBDailySummaries = new ObservableCollection<MyArrayGroupedX>();
            BBDailylastModel1 = new List<MatchmodeldetailGrouped>();
            BBDailylastModel = new List<MatchmodeldetailGrouped>();
            ListView list = new ListView(ListViewCachingStrategy.RecycleElement);
            BBDailySummaries.Clear();
        }

        protected override void OnAppearing()
        {
            // Not awaited, so OnAppearing continues while the load runs. The load has already set
            // IsBusy and shown the popup before its first await.
            ExecuteDailySummariesCommand(dateglobal.ToString("yyyy-MM-dd"));
            base.OnAppearing();
            if (BBDailySummaries.Count == 0)
                IsBusy = true;
        }

        /// <summary>
        /// Loads one day (date as yyyy-MM-dd) and rebuilds BBDailySummaries in place. Any failure
        /// after the favorites fetch lands in the catch, which shows the no-match view. The finally
        /// always hides the loading popup.
        /// </summary>
        public async Task ExecuteDailySummariesCommand(string date)
        {
            IsBusy = true;

            // The loading overlay is shown through the main-thread dispatcher, and the finally
            // block hides it again.
            Device.BeginInvokeOnMainThread(async () => {
                popupLoadingView.IsVisible = true;
            });

            try
            {
                // Favorites are keyed by device id. A failed request or parse is swallowed, so the
                // previous favorites value (an empty FavoritesRoot at first) stays in use.
                var favoritesJson = await new HttpClient().GetStringAsync("https://api.matchcenter.example/api/Favorites/" + CrossDeviceInfo.Current.Id);
                favorites = JsonConvert.DeserializeObject<FavoritesRoot>(favoritesJson);

            }
            catch (Exception)
            {

            }
            // Any null along favorites.Value.MyFavorites gives an empty list, so the Count and Any
            // calls below never see null.
            List<NotificationModel> favMatches = favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null ? favorites.Value.MyFavorites : new List<NotificationModel>();
            try
            {
                dailyFList.IsVisible = true;
                NoMatch.IsVisible = false;
                var matchnumber = 0;
                bool ads = false;
                var httpClient = new HttpClient();                
                // Only the language part of the UI culture goes into the URL; for example, "tr-TR"
                // becomes "tr".
                var AppLanguage = (System.Globalization.CultureInfo.CurrentUICulture.Name).Split('-')[0];
                var dailyresult = await httpClient.GetStringAsync("https://api.matchcenter.example/api/DailyV2/MBDailySummaries/"+AppLanguage+"?date=" + date);
                var dailySummaries = JsonConvert.DeserializeObject<RootGrouped>(dailyresult);

                // The same collection instance is cleared and refilled, so dailyFList and later
                // handlers keep working with one object.
                BBDailySummaries.Clear();
                if (dailySummaries != null)
                {
                    int number = 0;
                    int oddeven = 1;
                    string itembgcolor = "#d1d8e0";
                    // The favorites group is inserted only when the device has favorites. This
                    // guarantees that index 0 exists whenever a row below is marked favourite,
                    // because isfav can be true only if favMatches is non-empty.
                    if (favMatches.Count() > 0)
                    {
                        MyArrayGroupedX item = new MyArrayGroupedX
                        {
                            leagueId = "favicon.png",
                            leagueName = AppResources.FAVORILERIM
                        };
                        BBDailySummaries.Insert(0, item);
                    }
                    // Every league becomes a group and is appended after the favorites group, even
                    // if it ends up empty.
                    foreach (var league in dailySummaries.Value.myArray)
                    {
                        MyArrayGroupedX leagueGroup = new MyArrayGroupedX
                        {
                            leagueId = league.leagueId,
                            leagueName = league.leagueName,
                            SrLeagueId = league.srLeagueId
                        };
                        BBDailylastModel1 = new List<MatchmodeldetailGrouped>();

                        var timeText = "";
                        var homeScore = "";
                        var awayScore = "";
                        var eventStatus = "";
                        foreach (var subItem in league.matchmodeldetails)
                        {
                            // These defaults are the postponed values, so any status not matched
                            // below is shown like a postponed match.
                            timeText = AppResources.ERT_ERTELENDİ;
                            homeScore = "";
                            awayScore = "";
                            eventStatus = "v";
                            // The status checks are independent ifs, not else-ifs. A status that
                            // matches none of them keeps the defaults set above.
                            if (subItem.status == "postponed")
                            {
                                timeText = AppResources.ERT_ERTELENDİ;
                                homeScore = "";
                                awayScore = "";
                                eventStatus = "v";
                            }
                            if (subItem.status == "not_started")
                            {
                                timeText = subItem.time;
                                homeScore = "";
                                awayScore = "";
                                eventStatus = "v";

                            }
                            // A live match shows its quarter and clock (time) with the score.
                            if (subItem.status == "live")
                            {
                                timeText = subItem.time;
                                homeScore = subItem.scoreHome;
                                awayScore = subItem.scoreAway;
                                eventStatus = "-";
                            }
                            // A closed match shows no score but still gets "-". That value is
                            // stored in the row's status and passed to the detail page when the
                            // row is tapped.
                            if (subItem.status == "closed")
                            {
                                timeText = AppResources.KAP_KAPATILDI;
                                homeScore = "";
                                awayScore = "";
                                eventStatus = "-";
                            }
                            if (subItem.status == "ended")
                            {
                                timeText = AppResources.MS_MAC_SONUCU;
                                homeScore = subItem.scoreHome;
                                awayScore = subItem.scoreAway;
                                eventStatus = "-";
                            }
                            if (subItem.status == "canceled")
                            {
                                timeText = AppResources.IPT_IPTAL_EDILDI;
                                homeScore = "";
                                awayScore = "";
                                eventStatus = "v";

                            }

                            // oddeven is not reset per league, so striping runs across the whole
                            // list. Rows 1, 2 and 3 get #d1d8e0, #FFFFFF and #d1d8e0, even when
                            // row 2 starts a new league.
                            switch (oddeven)
                            {
                                case 1:
                                    itembgcolor = "#d1d8e0";
                                    oddeven = 2;
                                    break;
                                case 2:
                                    itembgcolor = "#FFFFFF";
                                    oddeven = 1;
                                    break;
                            }

                            // Stored favourites hold the bare event id, so the "sr:sport_event:"
                            // prefix is stripped before comparing.
                            var isfav = favMatches.Any(x => x.EventId == subItem.eventId.Replace("sr:sport_event:", ""));

                            MatchmodeldetailGroupedX match = new MatchmodeldetailGroupedX
                            {
                                homeName = subItem.homeName,
                                awayName = subItem.awayName,
                                scoreHome = homeScore,
                                scoreAway = awayScore,
                                eventId = subItem.eventId,
                                isIddaaLive = subItem.isIddaaLive,
                                IddaaId = subItem.IddaaId,
                                time = timeText,
                                isIddaa = subItem.isIddaa,
                                itembgcolorhex = itembgcolor,
                                status = eventStatus,
                                homeFontAttr = "FontRobotoR",
                                awayFontAttr = "FontRobotoR",
                                FavImage = isfav ? "starfilled.png" : "star.png",
                                IsFav = isfav,
                                FavImageVisible = (subItem.status == "not_started"),
                            };
                            matchnumber++;
                            // A separate object goes into the favorites group so that it can carry
                            // its own stripe. Its colour comes from number, which counts only
                            // favourites: three favourites get #d1d8e0, #FFFFFF and #d1d8e0.
                            MatchmodeldetailGroupedX favoriteCopy = new MatchmodeldetailGroupedX
                            {
                                homeName = subItem.homeName,
                                awayName = subItem.awayName,
                                scoreHome = homeScore,
                                scoreAway = awayScore,
                                eventId = subItem.eventId,
                                isIddaaLive = subItem.isIddaaLive,
                                IddaaId = subItem.IddaaId,
                                time = timeText,
                                isIddaa = subItem.isIddaa,
                                itembgcolorhex = ((number % 2) == 0) ? "#d1d8e0" : "#FFFFFF",
                                status = eventStatus,
                                homeFontAttr = "FontRobotoR",
                                awayFontAttr = "FontRobotoR",
                                FavImage = isfav ? "starfilled.png" : "star.png",
                                IsFav = isfav,
                                FavImageVisible = (subItem.status == "not_started"),
                            };

                            // Safe to index 0 here, because isfav implies favMatches was non-empty
                            // and the favorites group was inserted.
                            if (isfav)
                            {
                                BBDailySummaries[0].Add(favoriteCopy);
                                number++;
                            }

                            // Bold marks the winner of an ended match. For example, 88–82 gives a
                            // bold home name and a regular away name, while a tie leaves both
                            // regular. A score that is not an integer makes Convert.ToInt32 throw,
                            // which aborts the whole load into the catch.
                            if (subItem.status == "ended" && !string.IsNullOrWhiteSpace(match.scoreHome) && !string.IsNullOrWhiteSpace(match.scoreAway))
                            {
                                int homePoints = Convert.ToInt32(match.scoreHome);
                                int awayPoints = Convert.ToInt32(match.scoreAway);
                                if (homePoints == awayPoints)
                                {
                                    match.homeFontAttr = match.awayFontAttr = "FontRobotoR";
                                }
                                else
                                {
                                    match.homeFontAttr = homePoints > awayPoints ? "FontRobotoB" : "FontRobotoR";
                                    match.awayFontAttr = awayPoints > homePoints ? "FontRobotoB" : "FontRobotoR";
                                }

                            }
                            leagueGroup.Add(match);

                            // Exactly one ad row is added per load, placed in whichever league
                            // holds the fourth match counted; for example, a league with five
                            // matches gets it after its fourth row.
                            if (matchnumber > 3 && !ads)
                            {
                                var adRow = new MatchmodeldetailGroupedX
                                {
                                    AdVisible = true,
                                    adplace="BasketballMatchListCenter",
                                    homeName="",
                                    awayName=""
                                };
                                leagueGroup.Add(adRow);
                                ads = true;
                            }


                        }
                        BBDailySummaries.Add(leagueGroup);
                    }

                    // Drops the favorites group when none of today's matches is a favourite. With
                    // no favorites, this checks the first league instead. If nothing was added at
                    // all, indexing throws and the catch shows the no-match view.
                    if (BBDailySummaries[0].Count == 0)
                    {
                        BBDailySummaries.RemoveAt(0);
                    }

                    dailyFList.ItemsSource = BBDailySummaries;

                    // An empty result hides the list and shows the full no-match stack.
                    if (BBDailySummaries.Count == 0)
                    {
                        dailyFList.IsVisible = false;
                        NoMatch.IsVisible = true;
                        stcNoMatch.IsVisible = true;
                        errimg.AdPlace = "BasketballMatchListCenter";
                    } else if(matchnumber<4)
                    {
                        NoMatch.IsVisible = true;
                        stcNoMatch.IsVisible = false;
                        errimg.AdPlace = "BasketballMatchListCenter";
                    } 
                    
                }



            }
            catch (Exception ex)
            {
                // Reached on any network, parse or build failure. The list is hidden whatever was
                // filled before.
                dailyFList.IsVisible = false;
                NoMatch.IsVisible = true;
                stcNoMatch.IsVisible = true;
                errimg.AdPlace = "BasketballMatchListCenter";
            }
            finally
            {
                // Runs on success and failure alike, so the overlay and busy state are never left
                // on.
                popupLoadingView.IsVisible = false;
                IsBusy = false;
            }

        }
        /// <summary>
        /// Closes this page when it was pushed modally.
        /// </summary>
        async void ResultClose_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Case-insensitive substring search on home and away names. It builds a new grouped
        /// collection each time and leaves BBDailySummaries untouched, so a blank or
        /// whitespace-only text restores the full list.
        /// </summary>
        void Entry_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            dailyFList.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                dailyFList.ItemsSource = BBDailySummaries;
            }
            else
            {
                ObservableCollection<MyArrayGroupedX> mydata = new ObservableCollection<MyArrayGroupedX>();
                // Keeps only groups with at least one matching row. The loop below then copies
                // just the matching rows into a fresh group with the same header. Ad rows have
                // empty names, so a non-blank query never keeps them.
                var filteritems = BBDailySummaries.Where(x => x.Any(xr => xr.homeName.ToLower().Contains(e.NewTextValue.ToLower()) || xr.awayName.ToLower().Contains(e.NewTextValue.ToLower())));
                // Filter your data based on the string parameter.
                foreach (var item in filteritems)
                {
                    MyArrayGroupedX mygroup = new MyArrayGroupedX();
                    mygroup.leagueId = item.leagueId;
                    mygroup.SrLeagueId = item.SrLeagueId;
                    mygroup.leagueName = item.leagueName;
                    foreach (var subitem in item)
                    {
                        if (subitem.homeName.ToLower().Contains(e.NewTextValue.ToLower()) || subitem.awayName.ToLower().Contains(e.NewTextValue.ToLower()))
                        {
                            mygroup.Add(subitem);
                        }                        
                    }
                    mydata.Add(mygroup);
                }
                dailyFList.ItemsSource = mydata;
            }
            dailyFList.EndRefresh();
        }
        /// <summary>
        /// Opens the match detail page with the row's event id, status, statistic and IddaaId. The
        /// last argument is false here and true in TapGestureRecognizer_Tapped_1, which otherwise
        /// makes the same call.
        /// </summary>
        async void tappedDailyA_Tapped(object sender, EventArgs e)
        {
            var match = (MatchmodeldetailGroupedX)(sender as Xamarin.Forms.Grid).BindingContext;
            var eventIdParts = match.eventId.Split(':');
            await Navigation.PushAsync(new NewBasketballCouruselView(match.eventId, match.status, match.statistic, match.IddaaId, "BASKETBALL", "NO", false));

        }
        async void dateiconX_Tapped(object sender, EventArgs e)
        {
            // The picker opens on the current date in year view and allows two years either side
            // of it. For example, with a date in 2024, the range is 2022 to 2026.
            DatePickerPopup datePicker = new DatePickerPopup(new CalendarGlobalData()
            {
                Parent = this,
                ShowBy = CalendarGlobalData.ViewType.YearView
            }, dateglobal, dateglobal.AddYears(-2), dateglobal.AddYears(2));
            // The selection comes back through SetDateFromModalPage, which decides whether to
            // reload.
            datePicker.DateSelected += SetDateFromModalPage;
            await PopupNavigation.Instance.PushAsync(datePicker);
        }
        private void SetDateFromModalPage(object sender, DateTime selectedDate)
        {
            // Reloads when the day or the month differs from the shown date. A different year with
            // the same day and month is ignored; for example, 05.03.2024 to 05.03.2025 does not
            // reload. The reload is not awaited.
            if ((selectedDate.Day != dateglobal.Day && selectedDate.Month == dateglobal.Month) || selectedDate.Month!=dateglobal.Month)
            {
                dateglobal = selectedDate;
                tarih.Text = dateglobal.ToString("dd.MM.yyyy");
                ExecuteDailySummariesCommand(selectedDate.ToString("yyyy-MM-dd"));
            }
        }
        /// <summary>
        /// The loading animation, the overlay and the push all run on the main thread through the
        /// dispatcher.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () => {

                    animationview.PlayAnimation();
                    popupLoadingView.IsVisible = true;
                    var item = (sender as Xamarin.Forms.Grid).BindingContext as MatchmodeldetailGroupedX;
                    await Navigation.PushAsync(new NewBasketballCouruselView(item.eventId, item.status, item.statistic, item.IddaaId, "BASKETBALL", "NO", true));
                });
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Star toggle for a row. The flag and image flip at once, then the server,
        /// NotificationHelper, the local favourites list and the favorites group are updated to
        /// match. Any exception is swallowed, so a failed request leaves the flipped star in place.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                var item = (MatchmodeldetailGroupedX)(sender as Xamarin.Forms.Grid).BindingContext;
                item.IsFav = !item.IsFav;
                item.FavImage = item.IsFav ? "starfilled.png" : "star.png";
                if (item.IsFav)
                {
                    try
                    {
                        // Only Goal is true among the alert flags. EventId is stored without the
                        // "sr:sport_event:" prefix, matching the comparison used when loading.
                        NotificationModel notification = new NotificationModel
                        {
                            AwayOver = false,
                            date = DateTime.Now,
                            EightCorner = false,
                            EventId = item.eventId.Replace("sr:sport_event:", ""),
                            FiveCorner = false,
                            Goal = true,
                            GoalY = false,
                            HomeOver = false,
                            HTOver = false,
                            OneOver = false,
                            Over = false,
                            Platform = Device.RuntimePlatform,
                            Red = false,
                            UpdateDate = DateTime.Now,
                            UUID = CrossDeviceInfo.Current.Id,
                            VAR = false
                        };
                        var httpClient = new HttpClient();
                        var url = "https://api.matchcenter.example/api/Favorites/New";                        
                        var content = new StringContent(JsonConvert.SerializeObject(notification), System.Text.Encoding.UTF8, "application/json");
                        await (await httpClient.PostAsync(url, content)).Content.ReadAsStringAsync();
                        // Recreates the favorites group at index 0 when it was removed because it
                        // was empty.
                        if (BBDailySummaries[0].leagueName != AppResources.FAVORILERIM)
                        {
                            var favoritesGroup = new MyArrayGroupedX
                            {
                                leagueId = "favicon.png",
                                leagueName = AppResources.FAVORILERIM
                            };
                            BBDailySummaries.Insert(0, favoritesGroup);
                        }
                        // The tapped row object itself is added to the favorites group, so the
                        // white background also shows on its league row.
                        item.itembgcolorhex = "#FFFFFF";
                        BBDailySummaries[0].Add(item);
                        var itemSorted = BBDailySummaries[0].OrderBy(x => x.eventId);
                        await NotificationHelper.AddAsync(item.eventId.Replace("sr:sport_event:", ""), favorites);
                        favorites.Value.MyFavorites.Add(notification);
                    }
                    catch (Exception ex) { }
                }
                else
                {
                    // Looks the row up by event id in the favorites group, because after a load
                    // that group holds a separate copy of the league row.
                    var favoriteRow = BBDailySummaries[0].FirstOrDefault(x => x.eventId == item.eventId);
                    if (favoriteRow != null)
                    {
                        var httpClient = new HttpClient();
                        // The server is cleared by device id and bare event id before any local
                        // state changes. If this call throws, the favorites group keeps the row.
                        await httpClient.GetStringAsync("https://api.matchcenter.example/api/Favorites/Clear/" + CrossDeviceInfo.Current.Id + "/" + item.eventId.Replace("sr:sport_event:", ""));
                        BBDailySummaries[0].Remove(favoriteRow);
                        await NotificationHelper.RemoveAsync(favoriteRow.eventId.Replace("sr:sport_event:", ""), favorites);
                        favorites.Value.MyFavorites.Remove(favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == favoriteRow.eventId.Replace("sr:sport_event:", "")));
                        // An empty favorites group is removed so that index 0 is a league again.
                        if (BBDailySummaries[0].Count == 0)
                        {
                            BBDailySummaries.RemoveAt(0);
                        }
                        // This runs after the favourite row is removed, so the first group holding
                        // this event id is its league. The league row is then reset there, because
                        // the tapped object may have been the favorites copy.
                        var leagueRow = BBDailySummaries.FirstOrDefault(x => x.Any(xr => xr.eventId == item.eventId)).FirstOrDefault(xd => xd.eventId == item.eventId);
                        leagueRow.IsFav = false;
                        leagueRow.FavImage = "star.png";

                    }
                }
                // Reassigning the source also drops any active search filter.
                dailyFList.ItemsSource = BBDailySummaries;
            }
            catch (Exception ex) { }
        }
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            try
            {
                // League header tap. The third ':'-separated part of SrLeagueId is the league id
                // passed on; for example, "a:b:132" gives "132". A shorter id, or a third part
                // that is not an integer, throws and is swallowed, so nothing opens.
                var item = (MyArrayGroupedX)(sender as Xamarin.Forms.Grid).BindingContext;

                var leagueIdParts = item.SrLeagueId.Split(':');
                MainLeague leagueinfo = new MainLeague();
                leagueinfo.LeagueFlag = item.leagueId;
                leagueinfo.Id = 1;
                leagueinfo.LeagueName = item.leagueName;
                leagueinfo.LeagueId = Convert.ToInt32(leagueIdParts[2]);
                await Navigation.PushAsync(new NewBasketballLeagues(leagueIdParts[2], item.leagueId, item.leagueName, false));
            }
            catch (Exception ex) { }
        }

        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // Previous day. An adjacent day always differs in day or month, so
            // SetDateFromModalPage always reloads; for example, 1 January becomes 31 December of
            // the previous year.
            SetDateFromModalPage(sender, dateglobal.AddDays(-1));
        }

        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            // Next day, with the same reasoning as the previous-day handler, so this always
            // reloads too.
            SetDateFromModalPage(sender, dateglobal.AddDays(1));
        }
    }
}
