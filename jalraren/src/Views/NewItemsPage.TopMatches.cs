/*
 * Handles taps and data loading for the page's top-matches carousel, the two feature buttons, news
 * and match items, and the language popup. Most tap handlers check viewModel.Run and call Start,
 * then either push a modal page or show an alert and call Stop, so a tap while Run is set does
 * nothing. The game button goes through CheckAgreement, which asks the server whether the
 * signed-in user accepted the game terms and routes to the agreement page, a one-time promotion
 * popup, or the game page. ExecuteTopMatches fills BDailySummaries with live matches, and when
 * fewer than ten arrive ExecuteDailyMatches tops up the same list from today's fixtures. Once ten
 * are present the carousel is bound and a three-second timer advances it, wrapping at the end,
 * while the arrow taps pause that timer around a manual move.
 */
using System;
using Xamarin.Forms;
using jalraren.Models;
using Newtonsoft.Json;
using System.Net.Http;
using System.Globalization;
using static jalraren.Models.NewGroupedMatchModel;
using System.Net.Http.Headers;
using System.Linq;
using Rg.Plugins.Popup.Services;
using jalraren.Resources;
using jalraren.Helper;

namespace jalraren.Views
{
    public partial class NewItemsPage : ContentPage
    {
        private void Dusen_Clicked(object sender, EventArgs e)
        {
            // A tap while Run is already set is ignored; on the path that pushes a page, Stop is
            // not called here.
            if (!viewModel.Run)
            {
                viewModel.Start();
                try
                {
                    // The indexer throws when the "UserToken" key is missing, so that case lands
                    // in the catch below and shows the same alert as a null token.
                    if (Application.Current.Properties["UserToken"] != null)
                    {
                        Navigation.PushModalAsync(new NavigationPage(new PopularBetsPage()));
                       
                    }
                    else
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.ORANI_DUSENLER_GORME, AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }
                catch (Exception ex)
                {
                    DisplayAlert(AppResources.UYARI, AppResources.ORANI_DUSENLER_GORME, AppResources.TAMAM);
                    viewModel.Stop();
                }
            }
        }
        private void Oyun_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();

                // A missing "UserToken" key counts as a guest, as a null token does.
                if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                {
                    // Run stays set while CheckAgreement awaits the server; CheckAgreement calls
                    // Stop itself on every path that does not open a page.
                    CheckAgreement();
                }
                else
                {
                    DisplayAlert(AppResources.UYARI, AppResources.UYE_OL_OYUN, AppResources.TAMAM);
                    viewModel.Stop();
                }
            }
        }

        /// <summary>
        /// Sends the stored token as a Bearer header and reads the user's game-terms record, so it
        /// must only be reached when "UserToken" exists and is non-null. A null Value is handled
        /// exactly like terms not yet accepted. Any network or JSON failure is swallowed and only
        /// clears Run.
        /// </summary>
        private async void CheckAgreement()
        {
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                var json = await client.GetStringAsync("https://api.sportsdaily.example/api/Game/GetGameTerm");

                var gameTerms = JsonConvert.DeserializeObject<Models.UserModel.RootUserGameTerms>(json);

                if (gameTerms.Value != null)
                {
                    if (gameTerms.Value.Accepted)
                    {
                        // Only the presence of the key is tested, not its value, so once it is set
                        // every later accepted tap goes straight to the game page.
                        if (Application.Current.Properties.ContainsKey("PromotionWatch"))
                        {
                            var gamepage = new NavigationPage(new GamePlayPage(Amount, userid));
                            gamepage.BarBackgroundColor = Color.FromHex("#111113");
                            gamepage.BarTextColor = Color.White;
                            await Navigation.PushModalAsync(gamepage);
                        }
                        else
                        {
                            var popup = new PromotionPagePopup();
                            // The game page is opened from Popup_ClosePage once the popup raises
                            // ClosePage, not here.
                            popup.ClosePage += Popup_ClosePage;
                            await PopupNavigation.Instance.PushAsync(popup, true);

                            // Stored as the string "True" after the popup is shown, so the popup
                            // appears only on the first accepted entry.
                            Application.Current.Properties["PromotionWatch"] = true.ToString();
                            viewModel.Stop();
                        }
                    }
                    else
                    {
                        // The user picks between the two localized buttons; true means the first
                        // (TAMAM) was chosen.
                        bool answerquestion = await Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);

                        if (answerquestion)
                        {
                            await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                        }
                        else
                        {
                            viewModel.Stop();
                        }
                    }
                }
                else
                {
                    bool answerquestion = await Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);

                    if (answerquestion)
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
            }
            catch (Exception)
            {
                viewModel.Stop();
            }
        }
        /// <summary>
        /// Opens the game page with the same bar styling as the direct path in CheckAgreement, then
        /// clears Run. The push is not awaited, so Stop runs as soon as navigation starts.
        /// </summary>
        private void Popup_ClosePage(object sender, EventArgs e)
        {
            var gamepage = new NavigationPage(new GamePlayPage(Amount, userid));
            gamepage.BarBackgroundColor = Color.FromHex("#111113");
            gamepage.BarTextColor = Color.White;
            Navigation.PushModalAsync(gamepage);
            viewModel.Stop();
        }

        private async void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PushAsync(new LanguangePagePopup(), true);
        }
        /// <summary>
        /// Steps the carousel back one item, wrapping from the first to the last. With 5 items,
        /// Position 0 becomes 4 and Position 3 becomes 2. With one item or none there is nowhere to
        /// move, so nothing happens.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (BDailySummaries.Count > 1)
            {
                try
                {
                    // The auto-advance timer is paused during the manual move and restarted
                    // afterwards, even when setting Position throws.
                    if (timer != null)
                    {
                        timer.Stop();
                    }

                    topmatches.Position = topmatches.Position == 0 ? BDailySummaries.Count - 1 : topmatches.Position - 1;

                    if (timer != null)
                    {
                        timer.Start();
                    }
                }
                catch (Exception)
                {
                    if (timer != null)
                    {
                        timer.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Steps the carousel forward one item and wraps to the start. With 5 items, Position 4
        /// becomes 0; the &gt;= also sends an out-of-range position back to 0.
        /// </summary>
        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            if (BDailySummaries.Count > 1)
            {
                try
                {
                    if (timer != null)
                    {
                        timer.Stop();
                    }

                    topmatches.Position = topmatches.Position >= BDailySummaries.Count - 1 ? 0 : topmatches.Position + 1;

                    if (timer != null)
                    {
                        timer.Start();
                    }
                }
                catch (Exception)
                {
                    if (timer != null)
                    {
                        timer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the detail view for the tapped match, reading it from the Grid's BindingContext.
        /// Run is set here and never cleared in this handler.
        /// </summary>
        private void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                var tappedGrid = sender as Grid;

                NewMatchmodeldetailGroupedX match = tappedGrid.BindingContext as NewMatchmodeldetailGroupedX;

                // Any value other than the empty string, null included, passes "YES"; only an
                // empty IsIddaaLive passes "NO". All other arguments are the same in both
                // branches.
                if (match.IsIddaaLive != "")
                {
                    Navigation.PushModalAsync(new NavigationPage(new NewCouruselViewTest(match.EventId, (match.EventStatus), "", match.IddaaCode, "SOCCER", "YES",false)));
                }
                else
                {
                    Navigation.PushModalAsync(new NavigationPage(new NewCouruselViewTest(match.EventId, (match.EventStatus), "", match.IddaaCode, "SOCCER", "NO", false)));
                }
            }
        }

        private async void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                var tappedGrid = sender as Grid;

                // A direct cast, so a BindingContext that is not a NewsListModel throws instead of
                // becoming null.
                NewsListModel news = (NewsListModel)tappedGrid.BindingContext;

                await Navigation.PushModalAsync(new NavigationPage(new NewsPage(news.Id.ToString())));
            }
        }

        /// <summary>
        /// Loads live matches for the UI language into BDailySummaries, then either binds the
        /// carousel or hands off to ExecuteDailyMatches. The check below runs after the request
        /// finishes or fails, so a failed request with an empty list also falls through to the
        /// daily fetch.
        /// </summary>
        private async void ExecuteTopMatches()
        {
            try
            {
                HttpClient client = new HttpClient();
                // Keeps only the language part of the culture name, so "tr-TR" gives "tr" and a
                // plain "en" stays "en".
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];

                var json = await client.GetStringAsync("https://api.sportsdaily.example/api/SoccerV2/LivesummariesV2/" + lang);

                var liveSummaries = JsonConvert.DeserializeObject<NewRootGrouped>(json);

                if (liveSummaries != null)
                {
                    // The list is cleared only when the response deserializes, so a failed request
                    // leaves earlier items in place.
                    BDailySummaries.Clear();
                    // Matches come grouped; both loops flatten every group into one list in server
                    // order.
                    foreach (var item in liveSummaries.Value.LiveMatches)
                    {
                        foreach (var item2 in item.LiveMatches)
                        {
                            NewMatchmodeldetailGroupedX match = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = item2.HomeName,
                                AwayName = item2.AwayName,
                                IddaaCode = item2.IddaaCode,
                                HomeFTScore = item2.HomeFTScore,
                                AwayFTScore = item2.AwayFTScore,
                                EventId = item2.EventId,
                                EventStatus = "live",
                                IsIddaaLive = item2.IsIddaaLive,
                                Time = item2.Time == "İY" ? item2.Time : item2.Time + "'",
                                Statistics = item2.Statistics,
                                HomeRedCard = item2.HomeRedCard,
                                AwayRedCard = item2.AwayRedCard,
                                HomeId = "https://images.sportsdaily.example/images/Soccer/teams/" + item2.HomeId.Split(':')[2] + ".png",
                                AwayId = "https://images.sportsdaily.example/images/Soccer/teams/" + item2.AwayId.Split(':')[2] + ".png"
                            };

                            if (match.Time.Contains("UZ"))
                            {
                                var temp = match.Time.Replace("UZ", "");
                            }
                            BDailySummaries.Add(match);
                        }
                    }
                }
            }
            catch (Exception)
            {
               
            }
            // With fewer than ten live matches the daily fetch appends to the same list without
            // clearing it, so live matches come first. With 3 live matches, up to 7 daily ones are
            // added.
            if (BDailySummaries.Count < 10)
            {
                ExecuteDailyMatches();
            }
            else
            {
                topmatches.ItemsSource = BDailySummaries;
                TimerRun = true;
                try
                {
                    // The tick only moves the carousel when TimerRun is true and no tap action has
                    // Run set. It advances by one and goes back to 0 from the last item. The
                    // change is made through BeginInvokeOnMainThread.
                    timer = new MyTimer(TimeSpan.FromSeconds(3), () =>
                    {
                        try
                        {
                            if (TimerRun && !viewModel.Run)
                            {
                                if (topmatches.Position != BDailySummaries.Count - 1)
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        topmatches.Position++;

                                    });
                                }
                                else
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        topmatches.Position = 0;
                                    });
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    });
                }
                catch (Exception ex)
                {

                }
                timer.Start();

            }
        }

        /// <summary>
        /// Appends today's fixtures, by local date in year-month-day form, to BDailySummaries until
        /// it holds ten items. Only not-started and ended matches are added; any other status is
        /// skipped. If ten are never reached, this method does not bind the carousel or start the
        /// timer.
        /// </summary>
        private async void ExecuteDailyMatches()
        {
            try
            {
                var date = DateTime.Now.ToString("yyyy-MM-dd");
                HttpClient client = new HttpClient();
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];

                var json = await client.GetStringAsync("https://api.sportsdaily.example/api/SoccerV2/DailySummariesV2/" + lang + "?date=" + date + "");

                var dailySummaries = JsonConvert.DeserializeObject<NewRootGrouped>(json);

                if (dailySummaries != null)
                {
                    // Every daily item gets the same background colour and regular font; the
                    // colour is never changed inside the loops.
                    string backgroundcolor = "#d1d8e0";
                    foreach (var item in dailySummaries.Value.LiveMatches)
                    {
                        NewMyArrayGroupedX myArrayGroupedX = new NewMyArrayGroupedX();
                        myArrayGroupedX.LeagueId = item.LeagueId;
                        myArrayGroupedX.LeagueName = item.LeagueName;
                        myArrayGroupedX.SrLeagueId = item.SrLeagueId;
                        foreach (var item2 in item.LiveMatches)
                        {
                            NewMatchmodeldetailGroupedX match = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = item2.HomeName,
                                AwayName = item2.AwayName,
                                HomeFTScore = item2.HomeFTScore,
                                AwayFTScore = item2.AwayFTScore,
                                EventId = item2.EventId,
                                IddaaCode = item2.IddaaCode,
                                IsIddaaLive = item2.IsIddaaLive,
                                Time = item2.Time,
                                HomeId = "https://images.sportsdaily.example/images/Soccer/teams/" + item2.HomeId.Split(':')[2] + ".png",
                                AwayId = "https://images.sportsdaily.example/images/Soccer/teams/" + item2.AwayId.Split(':')[2] + ".png",
                                Itembgcolor = backgroundcolor,
                                HomeFontAttr = "FontRobotoR",
                                AwayFontAttr = "FontRobotoR",
                                HomeRedCard = item2.HomeRedCard,
                                AwayRedCard = item2.AwayRedCard,
                                FavImageVisible = item2.EventStatus == "not_started" ? true:false,
                                EventStatus = item2.EventStatus,
                                AdVisible = false
                            };
                            // For not-started matches the scores are blanked and EventStatus
                            // becomes "v"; for ended ones Time becomes the localized full-time
                            // text and EventStatus becomes "-".
                            if(item2.EventStatus == "not_started")
                            {
                                match.HomeFTScore = "";
                                match.AwayFTScore = "";
                                match.EventStatus = "v";
                                BDailySummaries.Add(match);
                            }
                            else if (item2.EventStatus == "ended")
                            {
                                match.Time = AppResources.MS_MAC_SONUCU;
                                match.EventStatus = "-";
                                BDailySummaries.Add(match);
                            }

                            // Stops reading this league as soon as the list reaches ten; the check
                            // after this loop then binds the list and leaves the outer loop.
                            if (BDailySummaries.Count >= 10)
                            {
                                break;
                            }
                        }
                        // Live matches count toward the ten, so this can be met after only a few
                        // daily items. The timer is created at most once per call, because the
                        // outer loop breaks right after it starts.
                        if (BDailySummaries.Count >= 10)
                        {
                            topmatches.ItemsSource = BDailySummaries;

                            TimerRun = true;
                            try
                            {
                                timer = new MyTimer(TimeSpan.FromSeconds(3), () =>
                                {
                                    try
                                    {
                                        if (TimerRun && !viewModel.Run)
                                        {
                                            // Same wrap rule as the forward arrow: from the last
                                            // item, or beyond it, back to 0. Unlike
                                            // ExecuteTopMatches, Position is set directly inside
                                            // the timer callback.
                                            topmatches.Position = topmatches.Position >= BDailySummaries.Count - 1 ? 0 : topmatches.Position + 1;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                });
                            }
                            catch (Exception ex)
                            {

                            }
                            timer.Start();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
