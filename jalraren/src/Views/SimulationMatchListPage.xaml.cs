/*
 * Shows the day's not-yet-started football matches grouped by league and opens a simulation for
 * the one the user taps. The constructor starts a download of the day's summaries from the
 * match-center API. It keeps only leagues and matches whose status is "not_started", stripes the
 * rows with two alternating colour codes, and binds the grouped collection to the list. Typing in
 * the search entry swaps the list source for a filtered copy, so the full collection stays intact
 * for when the text is cleared. Tapping a match starts a loading animation, checks a remote flag
 * and a per-match video file, then opens either the video page or the team-based simulation page;
 * OnAppearing stops the animation when the user comes back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models.GroupedMatchesModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class SimulationMatchListPage : ContentPage
    {
        /// <summary>
        /// A nested enum, so within this class the name ListViewCachingStrategy means this type,
        /// not the Xamarin.Forms enum of the same name.
        /// </summary>
        public enum ListViewCachingStrategy
        {
            RetainElement,
            RecycleElement,
            RecycleElementAndDataTemplate
        }

        /// <summary>
        /// Holds the full, unfiltered league groups; the search handler builds separate
        /// collections, so this one always keeps everything the last load produced.
        /// </summary>
        ObservableCollection<MyArrayGroupedX> bDailySummaries;

        private LoadingViewModelcs viewModel;
        public List<MatchmodeldetailGrouped> lastModel { get; set; }
        /// <summary>
        /// Each league that gets listed replaces lastModel1 with a new empty list during loading.
        /// </summary>
        public List<MatchmodeldetailGrouped> lastModel1 { get; set; }

        public ObservableCollection<MyArrayGroupedX> BDailySummaries
        {
            get => bDailySummaries;
            set => bDailySummaries = value;
        }

        public DateTime dateglobal { get; set; }
        public DateTime min { get; set; }

        /// <summary>
        /// Matches the JSON of the remote simulation flag; only its Status string is read.
        /// </summary>
        public class RootStatus
        {
            public string Status { get; set; }
        }

        public SimulationMatchListPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            Title = AppResources.FUTBOL_SIMULASYON;
            // min is today's date at midnight, while dateglobal also keeps the current time of
            // day.
            min = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            dateglobal = System.DateTime.Now;
            BDailySummaries = new ObservableCollection<MyArrayGroupedX>();
            lastModel1 = new List<MatchmodeldetailGrouped>();
            lastModel = new List<MatchmodeldetailGrouped>();
            BDailySummaries.Clear();
            // The load runs without being awaited: the steps before its first await (setting
            // IsBusy and clearing the collection) run here, and the rest finishes after the HTTP
            // response arrives.
            ExecuteDailySummariesCommand(System.DateTime.Now.ToString("yyyy-MM-dd"));

            viewModel = new LoadingViewModelcs();
            // The loading popup follows this view model, which the tap handler starts and
            // OnAppearing stops.
            popupLoadingView.BindingContext = viewModel;
        }

        public async Task ExecuteDailySummariesCommand(String date)
        {
            IsBusy = true;
            try
            {
                BDailySummaries.Clear();

                HttpClient client = new HttpClient();
                // Takes only the language part of the UI culture name, so "tr-TR" becomes "tr" and
                // "en-US" becomes "en".
                var lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];

                // The date is passed as a four-digit year, two-digit month and two-digit day
                // joined by hyphens, as the constructor formats it.
                var response = await client.GetStringAsync(
                    "https://api.matchcenter.example/api/SoccerV2/SimulationDailySummaries/" + lang + "?date=" + date);

                var dailySummary = JsonConvert.DeserializeObject<RootGrouped>(response);
                // A missing Value or myArray throws here, and the catch below swallows it, which
                // leaves the cleared collection empty.
                if (dailySummary != null)
                {
                    // The stripe state lives outside the league loop, so the alternation carries
                    // over from one listed league to the next.
                    var sayi = 1;
                    var colorcode = "#d1d8e0";
                    foreach (var league in dailySummary.Value.myArray)
                    {
                        String notStartedStatus = "";
                        // A league is listed only if at least one of its matches is "not_started".
                        // The last such status wins, but every match has the same value, so
                        // notStartedStatus is only a non-empty flag.
                        foreach (var match in league.matchmodeldetails)
                        {
                            if (match.status == "not_started") notStartedStatus = match.status;
                        }

                        if (notStartedStatus != "")
                        {
                            MyArrayGroupedX grup = new MyArrayGroupedX()
                            {
                                leagueId = league.leagueId,
                                leagueName = league.leagueName
                            };

                            // A new group is created only for leagues that have at least one
                            // not_started match.
                            lastModel1 = new List<MatchmodeldetailGrouped>();

                            string statusText = "";
                            string scoreHome = "";
                            string scoreAway = "";

                            // Only not_started matches are added below, so every shown row gets
                            // match.time as its status text and empty scores; the other branches
                            // only set values for matches that are then skipped.
                            foreach (var match in league.matchmodeldetails)
                            {
                                statusText = AppResources.ERT_ERTELENDİ;
                                scoreHome = "";
                                scoreAway = "";
                                if (match.status == "postponed")
                                {
                                    statusText = AppResources.ERT_ERTELENDİ;
                                    scoreHome = "";
                                    scoreAway = "";
                                }

                                if (match.status == "not_started")
                                {
                                    statusText = match.time;
                                    scoreHome = "";
                                    scoreAway = "";
                                }

                                if (match.status == "closed")
                                {
                                    statusText = AppResources.KAP_KAPATILDI;
                                    scoreHome = "";
                                    scoreAway = "";
                                }

                                if (match.status == "ended")
                                {
                                    statusText = AppResources.MS_MAC_SONUCU;
                                    scoreHome = match.scoreHome;
                                    scoreAway = match.scoreAway;
                                }

                                if (match.status == "canceled")
                                {
                                    statusText = AppResources.IPT_IPTAL_EDILDI;
                                    scoreHome = "";
                                    scoreAway = "";
                                }

                                // The stripe advances for every match of a listed league, even one
                                // that is not added, so shown rows alternate only when no skipped
                                // match sits between them; for example, the first match gets the
                                // first colour code and the second match gets the second.
                                switch (sayi)
                                {
                                    case 1:
                                        colorcode = "#d1d8e0";
                                        sayi = 2;
                                        break;
                                    case 2:
                                        colorcode = "#FFFFFF";
                                        sayi = 1;
                                        break;
                                }

                                if (match.status == "not_started")
                                {
                                    grup.Add(new MatchmodeldetailGroupedX()
                                    {
                                        homeName = match.homeName,
                                        awayName = match.awayName,
                                        scoreHome = scoreHome,
                                        scoreAway = scoreAway,
                                        eventId = match.eventId,
                                        isIddaaLive = match.isIddaaLive,
                                        time = statusText,
                                        isIddaa = match.isIddaa,
                                        homeId = match.homeId,
                                        awayId = match.awayId,
                                        itembgcolorhex = colorcode
                                    });
                                }
                            }

                            // A league is added even if all of its not_started matches were added
                            // to it; the group is never empty because the flag loop already found
                            // one.
                            BDailySummaries.Add(grup);
                        }
                    }

                    // The list is bound only after every group is built; earlier bindings already
                    // point at the same collection.
                    dailyFList.ItemsSource = BDailySummaries;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // IsBusy is cleared whether the load succeeded or threw.
                IsBusy = false;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Undoes the Start and PlayAnimation calls from the tap handler, so the loading
            // overlay is gone when the user returns from a simulation page.
            viewModel.Stop();
            animationview.StopAnimation();
            // An empty list on appearing, for example because the load has not finished or it
            // failed, shows the busy state again.
            if (BDailySummaries.Count == 0) IsBusy = true;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The refresh bracket covers both branches, so the list is marked as refreshing while
            // its source is swapped.
            dailyFList.BeginRefresh();
            // Empty or whitespace text restores the full collection rather than filtering by it.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                (dailyFList.ItemsSource) = BDailySummaries;
            else
            {
                ObservableCollection<MyArrayGroupedX> lst = new ObservableCollection<MyArrayGroupedX>();

                // Matching is a case-insensitive substring test on either team name; typing "GAL"
                // keeps any league that has a match whose home or away name contains "gal", and
                // leagues with no hit are left out.
                foreach (MyArrayGroupedX league in BDailySummaries.Where(group =>
                    group.Any(match =>
                        match.homeName.ToLower().Contains(e.NewTextValue.ToLower()) ||
                        match.awayName.ToLower().Contains(e.NewTextValue.ToLower()))))
                {
                    MyArrayGroupedX grup = new MyArrayGroupedX();
                    grup.leagueId = league.leagueId;
                    grup.SrLeagueId = league.SrLeagueId;
                    grup.leagueName = league.leagueName;

                    // The kept matches are the same objects as in the full list, placed in new
                    // group objects that copy the league's id, league name and SrLeagueId.
                    foreach (MatchmodeldetailGroupedX item in league)
                    {
                        if (item.homeName.ToLower().Contains(e.NewTextValue.ToLower()) ||
                            item.awayName.ToLower().Contains(e.NewTextValue.ToLower()))
                        {
                            grup.Add(item);
                        }
                    }

                    lst.Add(grup);
                }

                // The filtered copy replaces the source; BDailySummaries itself is not changed.
                dailyFList.ItemsSource = lst;
            }

            dailyFList.EndRefresh();
        }

        private async void tappedDailyA_Tapped(object sender, EventArgs e)
        {
            // The loading overlay starts before any network call and stays on until OnAppearing
            // runs again after the pushed page is popped.
            viewModel.Start();
            animationview.PlayAnimation();
            BindableObject bindabletap = (BindableObject) sender;
            MatchmodeldetailGroupedX item = (MatchmodeldetailGroupedX) bindabletap.BindingContext;

            // The third colon-separated part of the event id names the video, so "x:y:z" gives
            // "z".
            string[] splitted = item.eventId.Split(':');
            try
            {
                //Status Kontrol
                HttpClient statusClient = new HttpClient();
                // A remote JSON flag decides whether the video path is tried at all; only a Status
                // of "1" enables it.
                var statusJson = await statusClient.GetStringAsync("http://images.matchcenter.example/images/simulation.json");

                var responseStatus = JsonConvert.DeserializeObject<RootStatus>(statusJson);

                if (responseStatus.Status == "1")
                {
                    try
                    {
                        HttpClient client = new HttpClient();
                        // An event id with fewer than three parts throws an index error here,
                        // which the inner catch turns into the team-based simulation page.
                        var response = await client.GetAsync("https://simulation.matchcenter.example/" + splitted[2] + ".mp4");
                        // Only a 404 falls back to the team-based page; any other status code
                        // opens the video page.
                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            Navigation.PushAsync(new SimulateAnimationPage(
                                item.homeId,
                                item.awayId,
                                item.homeName,
                                item.awayName));
                        }
                        else
                        {
                            // One video page serves every platform; MainActivity turns the
                            // screen by its messages.
                            Navigation.PushAsync(new NewSimulationAnimationPage(splitted[2]));
                        }
                    }
                    catch (Exception ex)
                    {
                        Navigation.PushAsync(new SimulateAnimationPage(
                            item.homeId,
                            item.awayId,
                            item.homeName,
                            item.awayName));
                    }
                }
                else
                {
                    Navigation.PushAsync(new SimulateAnimationPage(
                        item.homeId,
                        item.awayId,
                        item.homeName,
                        item.awayName));
                }
            }
            catch (Exception ex)
            {
                // Failures of the flag download or parsing, including a null result whose Status
                // read throws, also lead to the team-based simulation page.
                Navigation.PushAsync(new SimulateAnimationPage(
                    item.homeId,
                    item.awayId,
                    item.homeName,
                    item.awayName));
            }
        }

        private async void simulationClose_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If popping as a modal page throws, the page is popped from the normal navigation
                // stack instead.
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                await Navigation.PopAsync();
            }
        }
    }
}
