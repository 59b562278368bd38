/*
 * Shows live soccer and basketball scores, grouped by league, on one page with a tab for each
 * sport. A request to a live-summaries endpoint, localized by the UI language, is parsed into
 * grouped models and copied into the soccer collection, with each match's status mapped to a
 * display time. The string field state is set to "SOC" or "BAS" by the tab taps; it picks which
 * collection the list binds to and which detail page a tapped match opens. Loads and tab switches
 * set the visibility of the list, the no-match panel and a banner placed below the last row by an
 * estimated height. A 15-second timer can repeat the load until timerstate is "OFF".
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Globalization;
using Newtonsoft.Json;
using static jalraren.Models.NewGroupedMatchModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using jalraren.Resources;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewLiveScoresPage : ContentPage
    {

        /// <summary>
        /// Read by the RunTimer callback on every tick: "OFF" makes the callback return false,
        /// which stops the timer, and "ON" triggers a refresh.
        /// </summary>
        public string timerstate;
       
        /// <summary>
        /// Soccer league groups, refilled by ExecuteLiveSummariesCommand and bound to dailyFList
        /// while state is "SOC".
        /// </summary>
        public ObservableCollection<NewMyArrayGroupedX> BDailySummaries { get; set; }
        /// <summary>
        /// Basketball league groups, bound to dailyFList while state is "BAS".
        /// </summary>
        public ObservableCollection<NewMyArrayGroupedX> BBDailySummaries { get; set; }
        public List<NewMatchmodeldetailGrouped> lastModel { get; set; }
        public List<NewMatchmodeldetailGrouped> lastModel1 { get; set; }
        /// <summary>
        /// Set to "SOCCER" at the start of every fetch and passed as the sport type to both detail
        /// pages in tappedDailyA_Tapped.
        /// </summary>
        public string IddaaTypeC = "";



        /// <summary>
        /// Holds "SOC" or "BAS" and decides which collection is shown and which detail page opens.
        /// </summary>
        public string state = "";
        public NewLiveScoresPage()
        {
            InitializeComponent();
            // Soccer is the starting tab, so its icon is highlighted before the first load.
            setSoccerIcon();

            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            timerstate = "ON";
            Title = AppResources.CANLI;
            BBDailySummaries = new ObservableCollection<NewMyArrayGroupedX>();
            BDailySummaries = new ObservableCollection<NewMyArrayGroupedX>();
            lastModel1 = new List<NewMatchmodeldetailGrouped>();
            lastModel = new List<NewMatchmodeldetailGrouped>();
            state = "SOC";
            // The call is not awaited, so it runs only up to its first await (the HTTP request)
            // before returning. The checks below therefore see the collection counts as they are
            // at that moment, and the request sets visibility itself when it completes.
            ExecuteLiveSummariesCommand();
            if (BDailySummaries.Count > 0) { imgnoMatch.IsVisible = false; dailyFList.IsVisible = true; }
            if (BBDailySummaries.Count > 0) { imgnoMatch.IsVisible = false; dailyFList.IsVisible = true; }
            if (state == "SOC") { dailyFList.ItemsSource = BDailySummaries; }
            if (state == "BAS") { dailyFList.ItemsSource = BBDailySummaries; }


        }


        /// <summary>
        /// Marks soccer as the selected tab: its icon gets corner radius 5, padding 2 and a
        /// DarkGoldenrod outline, while the basketball icon is reset to radius 0, no padding and a
        /// #000000 outline. setBasketballIcon is the mirror image.
        /// </summary>
        private void setSoccerIcon()
        {
            livebasketballicon.CornerRadius = 0;
            livebasketballicon.Padding = new Thickness(0, 0, 0, 0);
            livebasketballicon.OutlineColor = Color.FromHex("#000000");
            livesoccericon.CornerRadius = 5;
            livesoccericon.Padding = new Thickness(2, 2, 2, 2);
            livesoccericon.OutlineColor = Color.DarkGoldenrod;


        }

        private void setBasketballIcon()
        {
            livesoccericon.CornerRadius = 0;
            livesoccericon.Padding = new Thickness(0, 0, 0, 0);
            livesoccericon.OutlineColor = Color.FromHex("#000000");
            livebasketballicon.CornerRadius = 5;
            livebasketballicon.Padding = new Thickness(2, 2, 2, 2);
            livebasketballicon.OutlineColor = Color.DarkGoldenrod;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A refresh on return is done when soccer data was already loaded. With no data,
            // the load is requested again.
            if (BDailySummaries.Count > 0)
            {
                ExecuteLiveSummariesCommand();
                // The banner is hidden here and only placed again by the yOff calculation inside
                // the fetch or a tab tap.
                if (BDailySummaries.Count > 0) { stcLiveNoMatch.IsVisible = false; dailyFList.IsVisible = true; livebanner.IsVisible = false; }
                if (BBDailySummaries.Count > 0)
                {
                    stcLiveNoMatch.IsVisible = false;
                    dailyFList.IsVisible = true;
                    livebanner.IsVisible = false;
                }
                if (state == "SOC") { dailyFList.ItemsSource = BDailySummaries; }
                if (state == "BAS") { dailyFList.ItemsSource = BBDailySummaries; }
            }
            if (BDailySummaries.Count == 0)
            {
                ExecuteLiveSummariesCommand();
            }





        }

        /// <summary>
        /// Setting timerstate to "OFF" does not cancel a running timer at once. A timer started by
        /// RunTimer stops at its next tick, when its callback returns false.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            timerstate = "OFF";




        }


        /// <summary>
        /// Device.StartTimer calls the callback on every 15-second interval for as long as it
        /// returns true. The time and stay arguments do not affect the interval.
        /// </summary>
        private async void RunTimer(double time, double stay)
        {
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                if (timerstate == "OFF")
                {
                    return false;

                }

                if (timerstate == "ON")
                {
                    //Live Refresh

                    ExecuteLiveSummariesCommand();

                    if (BDailySummaries.Count > 0) { stcLiveNoMatch.IsVisible = false; dailyFList.IsVisible = true; }
                    if (BBDailySummaries.Count > 0) { stcLiveNoMatch.IsVisible = false; dailyFList.IsVisible = true; }
                    // The list is rebound to the active sport's collection on each tick, so a tab
                    // switch between ticks is respected.
                    if (state == "SOC") { dailyFList.ItemsSource = BDailySummaries; }
                    if (state == "BAS") { dailyFList.ItemsSource = BBDailySummaries; }



                }
                return true;
            });
        }

        public async Task ExecuteLiveSummariesCommand()
        {

            IddaaTypeC = "SOCCER";

            IsBusy = true;

            try
            {
                HttpClient httpClient = new HttpClient();

                // Keeps only the language part of the culture name, so "en-US" becomes "en" and
                // "tr-TR" becomes "tr". That code is appended to the request path.
                string languageCode = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];

                string uri = "https://api.livescores.example/api/SoccerV2/LiveSummariesV2/" + languageCode;

                var jsonResponse = await httpClient.GetStringAsync(uri);

                var match = JsonConvert.DeserializeObject<NewRootGrouped>(jsonResponse);


                // The visibility changes below happen only when deserialization gives a non-null
                // root. Any exception from the request, the JSON or the model is caught and
                // swallowed, and the finally block still clears IsBusy.
                if (match != null)
                {


                    stcLiveNoMatch.IsVisible = false;
                    dailyFList.IsVisible = true;
                    // The no-match panel replaces the list only when soccer is the active tab. On
                    // the basketball tab the soccer result does not touch the panel.
                    if (match.Value.LiveMatches.Count == 0 && state == "SOC")
                    {
                        dailyFList.IsVisible = false;
                        stcLiveNoMatch.IsVisible = true;

                    }

                    if (match.Value.LiveMatches.Count != 0)
                    {
                        if (state == "SOC")
                        {
                            // Estimates the list height as 40 units for a header, plus 40 for each
                            // league, plus 40 for each match. Example: 2 leagues with 3 matches
                            // each give 40 + 80 + 240 = 360. That is under 441, so the banner
                            // shows with a top margin of 360. Because yOff is always a multiple of
                            // 40 it can never equal 441, so exactly one branch below applies. The
                            // banner shows when leagues plus matches total 10 or fewer.
                            int yOff = 40;
                            foreach (var itemContainer in match.Value.LiveMatches)
                            {

                                yOff += 40;
                                for (int i = 0; i < itemContainer.LiveMatches.Count; i++)
                                {

                                    yOff += 40;
                                }

                            }

                            if (yOff < 441)
                            {
                                livebanner.IsVisible = true;
                                livebanner.Margin = new Thickness(0, yOff, 0, 0);
                            }
                            if (yOff > 441)
                            {
                                livebanner.IsVisible = false;

                            }


                        }



                    }







                    // The collection is cleared only after a successful response, so a failed
                    // request leaves the previous soccer groups on screen. An exception during the
                    // rebuild below would leave it partly filled.
                    BDailySummaries.Clear();
                    foreach (var itemContainer in match.Value.LiveMatches)
                    {

                        // Each API league becomes one NewMyArrayGroupedX that holds its matches
                        // and carries the league id and name used for grouping in the list.
                        NewMyArrayGroupedX newitemContainer = new NewMyArrayGroupedX
                        {
                            LeagueId = itemContainer.LeagueId,
                            LeagueName = itemContainer.LeagueName,

                        };

                        lastModel1 = new List<NewMatchmodeldetailGrouped>();

                        string timeText = "";

                        foreach (var item in itemContainer.LiveMatches)
                        {

                            // The display time starts as the API's Time. The status checks then
                            // overwrite it with a localized label for "postponed", "closed",
                            // "ended" and "canceled". For example, an "ended" match shows
                            // MS_MAC_SONUCU instead of its kick-off time. "not_started" and any
                            // unlisted status keep Time.
                            timeText = item.Time;

                            if (item.EventStatus == "postponed")
                            {
                                timeText = AppResources.ERT_ERTELENDİ;
                            }
                            if (item.EventStatus == "not_started")
                            {
                                timeText = item.Time;
                            }
                            if (item.EventStatus == "closed")
                            {
                                timeText = AppResources.KAP_KAPATILDI;
                            }
                            if (item.EventStatus == "ended")
                            {
                                timeText = AppResources.MS_MAC_SONUCU;
                            }
                            if (item.EventStatus == "canceled")
                            {
                                timeText = AppResources.IPT_IPTAL_EDILDI;
                            }


                            // Copies every field of the API match into the display item unchanged,
                            // except Time, which takes the status-mapped timeText.
                            newitemContainer.Add(new NewMatchmodeldetailGroupedX
                            {
                                HomeName = item.HomeName,
                                HomeId = item.HomeId,
                                HomeFTScore = item.HomeFTScore,
                                HomeHalfTimeScore = item.HomeHalfTimeScore,
                                HomeRedCard = item.HomeRedCard,
                                HomeRedCardImage = item.HomeRedCardImage,

                                AwayName = item.AwayName,
                                AwayId = item.AwayId,
                                AwayFTScore = item.AwayFTScore,
                                AwayHalfTimeScore = item.AwayHalfTimeScore,
                                AwayRedCard = item.AwayRedCard,
                                AwayRedCardImage = item.AwayRedCardImage,

                                EventId = item.EventId,
                                EventStatus = item.EventStatus,
                                IddaaCode = item.IddaaCode,
                                IsIddaaLive = item.IsIddaaLive,
                                Itembgcolor = item.Itembgcolor,
                                LeagueId = item.LeagueId,
                                Minute = item.Minute,
                                Statistics = item.Statistics,
                                Time = timeText


                            });
                        }


                        BDailySummaries.Add(newitemContainer);



                    }



                }
            }
            catch (Exception)
            {

            }
            finally
            {
                IsBusy = false;
            }
        }



        async void liveClose_Clicked(System.Object sender, System.EventArgs e)
        {
            // Closes the page by popping the modal stack, so it only applies when this page was
            // pushed modally.
            await Navigation.PopModalAsync();
        }



        private async void tappedDailyA_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the list row, which must be a
            // NewMatchmodeldetailGroupedX for this cast to succeed.
            var item = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            // "YES" is passed only when the item has both a non-empty IddaaCode and a non-empty
            // IsIddaaLive. Every other case passes "NO". The basketball or soccer detail page is
            // chosen by the current view.
            if (item.IddaaCode != "")
            {
                if (item.IsIddaaLive != "")
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "YES", false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "YES", false));
                    }
                }
                else
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                    }
                }
            }
            else
            {
                if (state == "BAS")
                {
                    await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                }
                else
                {
                    await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                }
            }




        }






        private void dtLive_DateSelected(object sender, DateChangedEventArgs e)
        {



        }

        /// <summary>
        /// Soccer tab tap: it highlights the soccer icon, gives the FutbolLive tab the #353b48
        /// background and sets state before redrawing from the already loaded soccer groups. It
        /// does not start a new request.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            setSoccerIcon();
            FutbolLive.BackgroundColor = Color.FromHex("#353b48");
            BasketballLive.BackgroundColor = Color.FromHex("#000000");
            state = "SOC";
            if (BDailySummaries.Count > 0)
            {
                stcLiveNoMatch.IsVisible = false;
                livebanner.IsVisible = false;
                dailyFList.IsVisible = true;
                if (state == "SOC")
                {
                    // Uses the same height estimate as ExecuteLiveSummariesCommand, but counts the
                    // matches already in BDailySummaries. Each group's Count is its number of
                    // matches.
                    int yOff = 40;
                    foreach (var itemContainer in BDailySummaries)
                    {

                        yOff += 40;
                        for (int i = 0; i < itemContainer.Count; i++)
                        {

                            yOff += 40;
                        }

                    }

                    if (yOff < 441)
                    {
                        livebanner.IsVisible = true;
                        livebanner.Margin = new Thickness(0, yOff, 0, 0);
                    }
                    if (yOff > 441)
                    {
                        livebanner.IsVisible = false;

                    }


                }

            }
            else
            {
                livebanner.IsVisible = false;
                stcLiveNoMatch.IsVisible = true;
                dailyFList.IsVisible = false;
            }

            // The list is rebound on both branches, so switching back to soccer always shows the
            // soccer collection, even when it is empty.
            dailyFList.ItemsSource = BDailySummaries;
        }

        /// <summary>
        /// Basketball tab tap mirrors the soccer handler. It selects the basketball icon and
        /// background, sets state to "BAS" and redraws from BBDailySummaries using the same
        /// 40-per-row banner estimate.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            setBasketballIcon();
            FutbolLive.BackgroundColor = Color.FromHex("#000000");
            BasketballLive.BackgroundColor = Color.FromHex("#353b48");
            state = "BAS";
            if (BBDailySummaries.Count > 0)
            {

                livebanner.IsVisible = false;
                stcLiveNoMatch.IsVisible = false;
                dailyFList.IsVisible = true;
                if (state == "BAS")
                {
                    int yOff = 40;
                    foreach (var itemContainer in BBDailySummaries)
                    {

                        yOff += 40;
                        for (int i = 0; i < itemContainer.Count; i++)
                        {

                            yOff += 40;
                        }

                    }

                    if (yOff < 441)
                    {
                        livebanner.IsVisible = true;
                        livebanner.Margin = new Thickness(0, yOff, 0, 0);
                    }
                    if (yOff > 441)
                    {
                        livebanner.IsVisible = false;

                    }
                }
            }
            else
            {
                livebanner.IsVisible = false;
                stcLiveNoMatch.IsVisible = true;
                dailyFList.IsVisible = false;
            }

            // The binding follows state, so later refreshes from OnAppearing and RunTimer keep
            // showing the basketball collection until the soccer tab is tapped.
            dailyFList.ItemsSource = BBDailySummaries;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the fixed social media page outside the app through the platform's URI
            // handler.
            Device.OpenUri(new Uri("https://www.sportsnews.example/socialmedia.html"));

        }
    }
}
