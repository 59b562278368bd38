/*
 * Loads three tabs of a league page from a sports feed over HTTP: the fixtures, the season's
 * leading players and the match predictions. Each request carries the two-letter UI language and
 * the season id, and its JSON is deserialized with Newtonsoft.Json. A tab whose data arrives is
 * bound to its list, and one with no data or any exception hides its list and shows its ad banner
 * with placement "SoccerLeagueCenter". Fixture loading fills the shared fixturall and testReturner
 * lists and then hands the round display to GetFixture. Player loading fills StatisticsTable and
 * then resets typepicker, whose change handler calls GetStatistics. The remaining handlers swap
 * the standings source between home and away, open a team page, an external link or the stat-type
 * picker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.Resources;
using Lottie.Forms;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static jalraren.Models.NewGroupedMatchModel;
using static jalraren.Models.SchuldeSoccer;
using static jalraren.Models.SeasonTables;
namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
        /// <summary>
        /// Loads every non-suspended fixture of the season, keeps those of stage `Order`, fills the
        /// stage picker and shows the round of that stage that GetFixture chooses. Any exception,
        /// including a failed request or a null in the JSON, ends in the ad banner with both round
        /// buttons disabled.
        /// </summary>
        public async Task ExecuteScheduleCommand(string LeagueId, int Order)
        {
            int order = Order;
            try
            {
                SchuldeTable.Clear();

                HttpClient client = new HttpClient();
                // Keeps only the language part of the culture name, so "en-US" becomes "en" in the
                // request path.
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                RootSchulde rootSchulde = JsonConvert.DeserializeObject<RootSchulde>(await client.GetStringAsync($"https://api.sportsfeed.example/api/StatisticsV2/Leagues/SeasonSchulde/{lang.ToString()}?SeasonId={LeagueId}"));

                // fixturall keeps every stage of the season and drops only events whose status is
                // exactly "suspended", since the comparison is ordinal and case-sensitive.
                fixturall.Value.Schedules = rootSchulde.Value.Schedules.Where(x => x.SportEventStatus.Status != "suspended").ToList();
                // `order` is matched against `Stage.Order`, so it must be a stage number that
                // occurs in the feed. A value with no match leaves this list empty, and GetFixture
                // below then shows an empty round with both round buttons disabled.
                testReturner.Value.Schedules = fixturall.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Stage.Order == order).ToList();

                // The picker gets one name per distinct stage order, in the order each stage first
                // appears in the feed. BolumIndexler is seeded with 0, so events of a stage with
                // order 0 never add a picker entry.
                List<string> stageNames = new List<string>();
                List<int> BolumIndexler = new List<int>();
                BolumIndexler.Add(0);

                foreach (var item in fixturall.Value.Schedules)
                {
                    if (!BolumIndexler.Contains(item.SportEvent.SportEventContext.Stage.Order))
                    {
                        // Group names are cut at the first comma, so "Group A, Matchday 1" becomes
                        // "Group A". Other names are used whole. Groups[0] must exist, or the
                        // exception ends in the banner.
                        if (item.SportEvent.SportEventContext.Groups[0].Name.Contains("Group"))
                        {
                            var group = item.SportEvent.SportEventContext.Groups[0].Name.Split(',');
                            stageNames.Add(group[0]);

                        }
                        else
                        {
                            stageNames.Add(item.SportEvent.SportEventContext.Groups[0].Name);

                        }

                        BolumIndexler.Add(item.SportEvent.SportEventContext.Stage.Order);
                    }

                }
                fixpicker.ItemsSource = stageNames;
                if (stageNames.Count > 1)
                {
                    fiksturpicker.IsVisible = true;
                    // Takes the title from position order - 1, so stage 2 shows the second name
                    // collected. An order larger than the number of names throws
                    // IndexOutOfRangeException and ends in the banner.
                    fixpicker.Title = stageNames[order - 1];
                }

                if (testReturner != null)
                {
                    // The round shown first and the previous/next buttons are those the stage
                    // picker gives (GetFixture), so both paths show the same round and a reload
                    // re-enables the buttons.
                    GetFixture();
                }
                else
                {
                    teamAdversite2.IsVisible = true;
                    fiksturerrorbanner.AdPlace = "SoccerLeagueCenter";
                    headerfikstur.IsVisible = false;
                    matches.IsVisible = false;
                    nextbtn.IsEnabled = false;
                    prebtn.IsEnabled = false;

                }

            }
            catch (Exception ex)
            {
                teamAdversite2.IsVisible = true;
                fiksturerrorbanner.AdPlace = "SoccerLeagueCenter";
                headerfikstur.IsVisible = false;
                matches.IsVisible = false;
                nextbtn.IsEnabled = false;
                prebtn.IsEnabled = false;
            }


        }
        /// <summary>
        /// Builds the leaders table from the list of type "goals" only. Each leader entry carries a
        /// rank shared by all its players, so tied players get the same rank.
        /// </summary>
        public async Task ExecutePlayerStats(string LeagueId)
        {

            try
            {
                StatisticsTable.Clear();

                HttpClient client = new HttpClient();
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                playerstats = JsonConvert.DeserializeObject<RootPlayerStats>(await client.GetStringAsync($"https://api.sportsfeed.example/api/SoccerV2/SeasonLeaders/{lang.ToString()}?season={LeagueId}"));
                if (playerstats != null)
                {
                    var allstatistics = playerstats.Value.Lists.FirstOrDefault(x => x.Type == "goals");
                    if (allstatistics != null)
                    {
                        foreach (var item in allstatistics.Leaders)
                        {
                            string rank = item.Rank.ToString();

                            // The check runs before each leader, not each player, so rows are
                            // added while the table holds at most 10. A final tied leader can push
                            // the count past 11, for example 10 rows plus a leader with three
                            // players gives 13.
                            if (StatisticsTable.Count > 10)
                            {
                                break;
                            }
                            foreach (var player in item.Players)
                            {
                                int statistics2 = 0;
                                string statisticsname2 = "";
                                // A player under one competitor shows that competitor's values
                                // directly. The second statistic is read only when there are
                                // exactly two datapoints. Otherwise it stays 0 with an empty name
                                // and is marked invisible.
                                if (player.Competitors.Count == 1)
                                {
                                    if (player.Competitors[0].Datapoints.Count == 2)
                                    {
                                        statistics2 = player.Competitors[0].Datapoints[1].Value;
                                        statisticsname2 = player.Competitors[0].Datapoints[1].Type;

                                    }
                                    StatisticsTable.Add(new PlayerStatistics
                                    {
                                        Id = player.Id,
                                        Name = player.Name,
                                        Rank = rank,
                                        PlayerId = player.Id,
                                        Statistcs1 = player.Competitors[0].Datapoints[0].Value.ToString(),
                                        Statisticsname1 = player.Competitors[0].Datapoints[0].Type,
                                        Statistics2visible = player.Competitors[0].Datapoints.Count == 2,
                                        Statistcs2 = statistics2.ToString(),
                                        Statisticsname2 = statisticsname2
                                    });
                                }
                                else
                                {
                                    // A player under several competitors gets the values summed
                                    // across them, so 3 and 5 goals become "8". The name and
                                    // visibility of the first statistic come from the first
                                    // competitor only. An empty Competitors list reaches
                                    // Competitors[0] and throws, which shows the banner.
                                    int statistics1 = 0;
                                    foreach (var competitorEntry in player.Competitors)
                                    {

                                        statistics1 += competitorEntry.Datapoints[0].Value;
                                        if (competitorEntry.Datapoints.Count == 2)
                                        {
                                            statistics2 += competitorEntry.Datapoints[1].Value;
                                            statisticsname2 = competitorEntry.Datapoints[1].Type;
                                        }
                                    }
                                    StatisticsTable.Add(new PlayerStatistics
                                    {
                                        Id = player.Id,
                                        Name = player.Name,
                                        Rank = rank,
                                        PlayerId = player.Id,
                                        Statistcs1 = statistics1.ToString(),
                                        Statisticsname1 = player.Competitors[0].Datapoints[0].Type,
                                        Statistics2visible = player.Competitors[0].Datapoints.Count == 2,
                                        Statistcs2 = statistics2.ToString(),
                                        Statisticsname2 = statisticsname2
                                    });
                                }
                            }



                        }
                        // StatisticsTable[0] below requires at least one row. A goals list with no
                        // leaders throws here, and the catch hides the tab.
                        PlayerTable.ItemsSource = StatisticsTable;
                        // The header shows the goals label when the first row's statistic is "G",
                        // and the assists label otherwise.
                        sc1.Text = StatisticsTable[0].Statisticsname1 == "G" ? AppResources.G_GOL : AppResources.A_ASİST;
                        // Setting the index to 0 raises typepicker_SelectedIndexChanged when the
                        // index actually changes, which reloads the table through GetStatistics.
                        typepicker.SelectedIndex = 0;
                    }
                    else
                    {
                        pickeristatistik.IsVisible = false;
                        headerstatistcs.IsVisible = false;
                        PlayerTable.IsVisible = false;
                        teamAdversite3.IsVisible = true;
                        istatistikerrorbanner.AdPlace = "SoccerLeagueCenter";
                    }
                }
                else
                {
                    pickeristatistik.IsVisible = false;
                    headerstatistcs.IsVisible = false;
                    PlayerTable.IsVisible = false;
                    teamAdversite3.IsVisible = true;
                    istatistikerrorbanner.AdPlace = "SoccerLeagueCenter";
                }

            }
            catch (Exception ex)
            {
                pickeristatistik.IsVisible = false;
                headerstatistcs.IsVisible = false;
                PlayerTable.IsVisible = false;
                teamAdversite3.IsVisible = true;
                istatistikerrorbanner.AdPlace = "SoccerLeagueCenter";
            }



        }
        /// <summary>
        /// Builds the prediction list for the season's upcoming matches, grouped by round, with
        /// probability bars sized to the screen width. The order parameter is not read in this
        /// method.
        /// </summary>
        protected async Task GetPrediction(string LeagueId, int order)
        {
            try
            {
                PredictionTable.Clear();
                estimatematchlist.IsVisible = true;
                teamAdversite4.IsVisible = false;
                // The main page width sets the full length of a probability bar, less 10 units of
                // margin.
                double phonewidth = Application.Current.MainPage.Width;
                Estimatelist.Clear();

                HttpClient client = new HttpClient();
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                estimateall = JsonConvert.DeserializeObject<RootEstimate>(await client.GetStringAsync($"https://api.sportsfeed.example/api/SoccerV2/SeasonProbability/{lang.ToString()}?season={LeagueId}"));
                if (estimateall != null)
                {
                    // Only events whose start time is later than the local DateTime.Now are kept,
                    // so matches already started are dropped.
                    var upcomingEstimates = estimateall.Value.SportEventProbabilities.Where(x => x.SportEvent.StartTime > DateTime.Now).ToList();
                    foreach (var item in upcomingEstimates)
                    {
                        try
                        {
                            // Bar widths are the probability percentage times the usable width.
                            // With a width of 400 and a home probability of 45, the bar is 0.45 *
                            // 390 = 175.5. Outcomes are taken by position as home, away and draw,
                            // labelled 1, 2 and 0.
                            Estimatelist.Add(new EstimateUI
                            {
                                HomeName = item.SportEvent.Competitors[0].Name,
                                AwayName = item.SportEvent.Competitors[1].Name,
                                Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeEstimate = (item.Markets[0].Outcomes[0].Probability / 100.0) * (phonewidth - 10),
                                AwayEstimate = (item.Markets[0].Outcomes[1].Probability / 100.0) * (phonewidth - 10),
                                DrawEstimate = (item.Markets[0].Outcomes[2].Probability / 100.0) * (phonewidth - 10),
                                HomeEstimateT = AppResources.MS_MAC_SONUCU + "1" + ": %" + item.Markets[0].Outcomes[0].Probability.ToString(),
                                AwayEstimateT = AppResources.MS_MAC_SONUCU + "2" + ": %" + item.Markets[0].Outcomes[1].Probability.ToString(),
                                DrawEstimateT = AppResources.MS_MAC_SONUCU + "0" + ": %" + item.Markets[0].Outcomes[2].Probability.ToString(),
                                EventId = item.SportEvent.Id,
                                Round = item.SportEvent.SportEventContext.Round.Number


                            });
                        }
                        catch (Exception ex)
                        {

                        }

                    }
                    if (Estimatelist.Count > 0)
                    {
                        // Groups by round in order of first appearance. Each pass takes the round
                        // of the first remaining item, collects every item of that round and
                        // removes them. Rounds [5, 6, 5] give group 5 with two matches, then group
                        // 6. Each pass removes at least the first item, so the loop ends.
                        while (Estimatelist.Count != 0)
                        {
                            int round = Estimatelist[0].Round;

                            var roundEstimates = Estimatelist.Where(x => x.Round == round).ToList();
                            EstimateGroup estimategroup = new EstimateGroup
                            {
                                Round = round,
                            };
                            foreach (var estimateItem in roundEstimates)
                            {
                                estimategroup.Add(estimateItem);
                            }
                            PredictionTable.Add(estimategroup);
                            Estimatelist = Estimatelist.Where(x => x.Round != round).ToList();
                        }
                        estimatematchlist.ItemsSource = PredictionTable;
                    }
                    else
                    {
                        // No upcoming prediction survived, so the list gives way to the banner, as
                        // when the response is null or fails.
                        estimatematchlist.IsVisible = false;
                        teamAdversite4.IsVisible = true;
                        tahminerrorbanner.AdPlace = "SoccerLeagueCenter";

                    }

                }
                else
                {
                    estimatematchlist.IsVisible = false;
                    teamAdversite4.IsVisible = true;
                    tahminerrorbanner.AdPlace = "SoccerLeagueCenter";

                }



            }
            catch (Exception ex)
            {
                estimatematchlist.IsVisible = false;
                teamAdversite4.IsVisible = true;
                tahminerrorbanner.AdPlace = "SoccerLeagueCenter";
            }

        }

        /// <summary>
        /// Shows the home standings and marks the home tab with 2-unit padding, a gold outline and
        /// a lighter button. The general and away tabs are reset to no padding, a black outline and
        /// a dark button.
        /// </summary>
        private async void btnHome_Clicked(object sender, EventArgs e)
        {
            CouponCollectionView.ItemsSource = BSeasonTableHome;
            frmhome.CornerRadius = 5;
            frmhome.Padding = new Thickness(2, 2, 2, 2);
            frmhome.OutlineColor = Color.DarkGoldenrod;
            btnHome.BackgroundColor = Color.FromHex("#353b48");
            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.FromHex("#101010");
            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.FromHex("#101010");
        }

        /// <summary>
        /// Shows the away standings and mirrors the home handler, highlighting the away tab and
        /// resetting the other two.
        /// </summary>
        private async void btnAway_Clicked(object sender, EventArgs e)
        {
            CouponCollectionView.ItemsSource = BSeasonTableAway;
            frmaway.CornerRadius = 5;
            frmaway.Padding = new Thickness(2, 2, 2, 2);
            frmaway.OutlineColor = Color.DarkGoldenrod;
            btnAway.BackgroundColor = Color.FromHex("#353b48");
            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.FromHex("#101010");
            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.FromHex("#101010");

        }

        void TapGestureRecognizer_Tapped_1(System.Object sender, System.EventArgs e)
        {
            // Device.OpenUri hands the link to the platform, which opens it outside the app.
            Device.OpenUri(new Uri("https://www.sportsfeed.example/socialmedia.html"));
        }



        protected async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e) 
        {
            // The tapped view's BindingContext must be a standings row of type
            // BasicSeasonTableLast. Any other context makes the cast throw.
            var teamRow = (BasicSeasonTableLast)((BindableObject)sender).BindingContext;
            // The team page also receives the league and group ids held in leaguid and groupid on
            // this page.
            TeamCaouruselPage teamPage = new TeamCaouruselPage(teamRow.id.ToString(), teamRow.Team.ToString(), leaguid,groupid);
            await Navigation.PushAsync(teamPage);
        }

        protected void TapGestureRecognizer_Tapped_3(System.Object sender, System.EventArgs e) 
        {
            // Focusing the picker opens its selection list, so tapping the label behaves like
            // tapping the picker.
            typepicker.Focus();
        }

        protected void typepicker_SelectedIndexChanged(System.Object sender, System.EventArgs e) 
        {
            // The picker's position maps one-to-one onto istatistcstype, whose entry names the
            // statistic GetStatistics shows.
            GetStatistics(istatistcstype[typepicker.SelectedIndex]);
        }
    }
  
}
