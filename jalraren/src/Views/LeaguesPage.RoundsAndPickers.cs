/*
 * Fills the statistics, fixture and prediction sections of a league page from data already held in
 * fields, and binds the results to the page's lists. GetStatistics turns playerstats into rows for
 * PlayerTable. GetFixture, the previous and next round handlers and the stage picker share
 * roundnumber and testReturner to choose and show one round of matches at a time in SchuldeTable.
 * GetPredictionRound groups future match probabilities by round into PredictionTable. The stage
 * pickers first narrow the full lists in fixturall and estimateall into the working copies
 * testReturner and estimate, and then rebuild the view.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Plugin.DeviceInfo.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaguesPage : ContentPage
    {
        /// <summary>
        /// Rebuilds StatisticsTable from the leader list whose Type equals type, and sets the
        /// column header from the first row. Every step runs inside a catch that does nothing, so
        /// any exception ends the method quietly. A table that was partly filled is then kept as it
        /// is, and sc1 and PlayerTable are left unchanged.
        /// </summary>
        public void GetStatistics(string type)
        {
            try
            {
                StatisticsTable.Clear();
                if (playerstats != null)
                {
                    // If no list has this type, nothing is added. The StatisticsTable[0] read
                    // further down then throws, and the catch stops the method before the binding.
                    var leaderList = playerstats.Value.Lists.FirstOrDefault(x => x.Type == type);

                    if (leaderList != null)
                    {
                        foreach (var rankGroup in leaderList.Leaders)
                        {
                            var rank = rankGroup.Rank.ToString();

                            // The size check runs only before each rank group and not for each
                            // player. Once the table holds 11 or more rows no further group is
                            // read, but a group that has started is always added whole. For
                            // example, with 10 rows and a next group of 3 tied players, the table
                            // ends with 13 rows.
                            if (StatisticsTable.Count > 10)
                                break;
                            foreach (var player in rankGroup.Players)
                            {
                                int statistics = 0;
                                string statisticsname = "";
                                // A player with exactly one competitor entry shows that entry's
                                // values as they are. Any other count, including zero, goes to the
                                // summing branch below.
                                if (player.Competitors.Count == 1)
                                {
                                    // The second value appears only when there are exactly two
                                    // datapoints. Otherwise it stays 0 with an empty name and
                                    // Statistics2visible is false. The first datapoint is read in
                                    // either case, so an entry with no datapoints throws.
                                    if (player.Competitors[0].Datapoints.Count == 2)
                                    {
                                        statistics = player.Competitors[0].Datapoints[1].Value;
                                        statisticsname = player.Competitors[0].Datapoints[1].Type;
                                    }
                                    // Every player in a rank group gets the same Rank text, so
                                    // tied players show the same rank. Id and PlayerId both hold
                                    // player.Id.
                                    StatisticsTable.Add(new PlayerStatistics
                                    {
                                        Id = player.Id,
                                        Name = player.Name,
                                        Rank = rank,
                                        PlayerId = player.Id,
                                        Statistcs1 = player.Competitors[0].Datapoints[0].Value.ToString(),
                                        Statisticsname1 = player.Competitors[0].Datapoints[0].Type,
                                        Statistics2visible = player.Competitors[0].Datapoints.Count == 2,
                                        Statistcs2 = statistics.ToString(),
                                        Statisticsname2 = statisticsname
                                    });
                                }
                                else
                                {
                                    // For several competitor entries, the first datapoint values
                                    // are added together and shown as one figure. For example,
                                    // entries of 3 and 2 give "5". The second values are summed
                                    // only over entries that have exactly two datapoints.
                                    int totalValue = 0;
                                    foreach (var competitorEntry in player.Competitors)
                                    {
                                        totalValue = totalValue + competitorEntry.Datapoints[0].Value;
                                        if (competitorEntry.Datapoints.Count == 2)
                                        {
                                            statistics = statistics + competitorEntry.Datapoints[1].Value;
                                            // The name of the second value is always read from the
                                            // first competitor entry. If that entry has fewer than
                                            // two datapoints, this line throws and the catch ends
                                            // the method.
                                            statisticsname = player.Competitors[0].Datapoints[1].Type;
                                        }
                                    }
                                    // The labels and Statistics2visible come from the first
                                    // competitor entry only, even when the totals cover several
                                    // entries. With zero entries, the reads of Competitors[0] here
                                    // throw.
                                    StatisticsTable.Add(new PlayerStatistics
                                    {
                                        Id = player.Id,
                                        Name = player.Name,
                                        Rank = rank,
                                        PlayerId = player.Id,
                                        Statistcs1 = totalValue.ToString(),
                                        Statisticsname1 = player.Competitors[0].Datapoints[0].Type,
                                        Statistics2visible = player.Competitors[0].Datapoints.Count == 2,
                                        Statistcs2 = statistics.ToString(),
                                        Statisticsname2 = statisticsname
                                    });
                                }
                            }
                        }
                    }
                }
                // The header text depends on the first row only: the goals label when its first
                // datapoint type is "G", otherwise the assists label.
                sc1.Text = StatisticsTable[0].Statisticsname1 == "G" ? AppResources.G_GOL : AppResources.A_ASİST;

                PlayerTable.ItemsSource = StatisticsTable;
            }
            catch (Exception)
            {
            }
        }
        protected async void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            // Each row's BindingContext is the PlayerStatistics built in GetStatistics. Its
            // PlayerId and Name are passed to the player page that is pushed.
            var player = (PlayerStatistics)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(player.PlayerId, player.Name));
        }

        /// <summary>
        /// Shows the round before roundnumber. It does nothing while prebtn is disabled, and it
        /// always enables nextbtn, since a later round now exists.
        /// </summary>
        protected void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            if (prebtn.IsEnabled)
            {
                // roundnumber is the shared record of the round on screen. GetFixture sets it, and
                // this handler and the next-round handler step it by one.
                int round = roundnumber - 1;
                roundnumber--;
                SchuldeTable.Clear();
                nextbtn.IsEnabled = true;
                // The row index drives the alternating background: even rows get the shaded color
                // and odd rows get white.
                int oddevencounter = 0;

                // Only testReturner, the list narrowed by stage, is searched. A round with no
                // matches leaves the list empty but still updates the label.
                foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList())
                {
                    var homehalfscore = "";
                    var eventscore = "";
                    var awayfullscore = "";
                    // When period scores exist, the half-time text uses the first period's home
                    // and away score. Any list that is not null is assumed to have at least one
                    // entry.
                    if (item.SportEventStatus.PeriodScores != null)
                    {
                        homehalfscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                    }

                    // Full-time scores are shown only for statuses other than postponed, canceled,
                    // closed and not_started. A closed match therefore keeps both score fields
                    // empty.
                    if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                    {
                        eventscore = item.SportEventStatus.HomeScore.ToString();
                        awayfullscore = item.SportEventStatus.AwayScore.ToString();
                    }

                    // The checks for postponed, canceled and closed come after the half-time text
                    // is built, so for those statuses the status label replaces that text.
                    if (item.SportEventStatus.MatchStatus == "postponed")
                    {

                        homehalfscore = AppResources.ERT_ERTELENDİ;
                    }

                    if (item.SportEventStatus.MatchStatus == "canceled")
                    {

                        homehalfscore = AppResources.IPT_IPTAL_EDILDI;
                    }
                    if (item.SportEventStatus.MatchStatus == "closed")
                    {
                        homehalfscore = AppResources.KAP_KAPATILDI;
                    }
                    SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX
                    {
                        EventId = item.SportEvent.Id,
                        HomeId = item.SportEvent.Competitors[0].Id,
                        AwayId = item.SportEvent.Competitors[1].Id,
                        HomeName = item.SportEvent.Competitors[0].Name,
                        AwayName = item.SportEvent.Competitors[1].Name,
                        Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                        HomeHalfTimeScore = homehalfscore,
                        AwayHalfTimeScore = "",
                        HomeFTScore = eventscore,
                        AwayFTScore = awayfullscore,
                        Itembgcolor = oddevencounter % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                        EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                        EventStatus = item.SportEventStatus.Status
                    });

                    oddevencounter++;
                }
                // Round number 0 is labelled as playoff, and every other round as its number
                // followed by the week label.
                if (round != 0)
                {
                    hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                }
                else
                {
                    hafta.Text = AppResources.PLAYOFF;
                }
                matches.ItemsSource = SchuldeTable;

                // When no match exists in the round before this one, the view that was tapped is
                // disabled. It is read as a StackLayout so that the next tap is ignored.
                if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList().Count == 0)
                {
                    (sender as StackLayout).IsEnabled = false;
                }
            }

        }

        /// <summary>
        /// Shows the round after roundnumber, in the same way as the previous-round handler. It
        /// always enables prebtn.
        /// </summary>
        protected void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            if (nextbtn.IsEnabled)
            {
                int round = roundnumber + 1;
                roundnumber++;
                prebtn.IsEnabled = true;
                SchuldeTable.Clear();

                int oddevencounter = 0;

                foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList())
                {
                    var homehalfscore = "";
                    var eventscore = "";
                    var awayfullscore = "";
                    // The local names here are swapped compared with the other builders.
                    // awayfullscore holds the half-time or status text and goes into
                    // HomeHalfTimeScore, while homehalfscore holds the away score and goes into
                    // AwayFTScore. The rows come out the same as in the previous-round handler.
                    if (item.SportEventStatus.PeriodScores != null)
                    {
                        awayfullscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                    }

                    if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                    {
                        eventscore = item.SportEventStatus.HomeScore.ToString();
                        homehalfscore = item.SportEventStatus.AwayScore.ToString();
                    }

                    if (item.SportEventStatus.MatchStatus == "postponed")
                    {

                        awayfullscore = AppResources.ERT_ERTELENDİ;
                    }

                    if (item.SportEventStatus.MatchStatus == "canceled")
                    {

                        awayfullscore = AppResources.IPT_IPTAL_EDILDI;
                    }
                    if (item.SportEventStatus.MatchStatus == "closed")
                    {
                        awayfullscore = AppResources.KAP_KAPATILDI;
                    }
                    SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX
                    {
                        EventId = item.SportEvent.Id,
                        HomeId = item.SportEvent.Competitors[0].Id,
                        AwayId = item.SportEvent.Competitors[1].Id,
                        HomeName = item.SportEvent.Competitors[0].Name,
                        AwayName = item.SportEvent.Competitors[1].Name,
                        Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                        HomeHalfTimeScore = awayfullscore,
                        AwayHalfTimeScore = "",
                        HomeFTScore = eventscore,
                        AwayFTScore = homehalfscore,
                        Itembgcolor = oddevencounter % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                        EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                        EventStatus = item.SportEventStatus.Status
                    });

                    oddevencounter++;
                }
                if (round != 0)
                {
                    hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                }
                else
                {
                    hafta.Text = AppResources.PLAYOFF;
                }

                matches.ItemsSource = SchuldeTable;

                // When round + 1 has no matches, the tapped view is disabled, so paging stops at
                // the last round that exists.
                if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList().Count == 0)
                {
                    (sender as StackLayout).IsEnabled = false;
                }
            }
        }

        protected async void TapGestureRecognizer_Tapped_7(object sender, EventArgs e)
        {
            // The row's BindingContext is the match model built by one of the fixture builders.
            // Its EventId and EventStatus open the soccer event page.
            var match = (NewGroupedMatchModel.NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new NewCouruselViewTest(match.EventId, match.EventStatus, "", "", "SOCCER", "", false));
        }

        /// <summary>
        /// Narrows the full fixture list to one stage and redraws the round. Picker indexes start
        /// at 0 while stage orders start at 1, so index 0 selects order 1.
        /// </summary>
        protected void fixpicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (BindableObject)sender;
            int selectedIndex = fixpicker.SelectedIndex;
            // The list is always filtered again from fixturall and not from testReturner, so a
            // choice is never limited by an earlier one. testReturner.Value.Schedules is
            // overwritten, so every round lookup that follows sees only this stage.
            testReturner.Value.Schedules = fixturall.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Stage.Order == selectedIndex + 1).ToList();
            GetFixture();
        }

        /// <summary>
        /// Focusing the picker opens its selection list from the tapped label.
        /// </summary>
        protected void TapGestureRecognizer_Tapped_10(object sender, EventArgs e)
        {
            fixpicker.Focus();
        }

        private void TapGestureRecognizer_Tapped_12(object sender, EventArgs e)
        {
            seapicker.Focus();
        }

        /// <summary>
        /// Changes the season and reloads. The group picker row and the fixture stage picker are
        /// hidden, and the group choices are cleared before GetData runs.
        /// </summary>
        private void seapicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // leaguid becomes the third part of the selected season Id when split on ':'. For
            // example "x:y:z" gives "z". An Id with fewer than three parts throws here.
            leaguid = seasonlist[seapicker.SelectedIndex].Id.Split(':')[2];
            (pckGruplar.Parent as StackLayout).IsVisible = false;
            fiksturpicker.IsVisible = false;
            pckGruplar.ItemsSource = null;
            GetData();
        }

        protected void TapGestureRecognizer_Tapped_8(object sender, EventArgs e)
        {
            prepicker.Focus();
        }

        /// <summary>
        /// This is the prediction form of the stage picker: index 0 selects stage order 1, and the
        /// list is filtered from estimateall each time.
        /// </summary>
        protected void prepicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = prepicker.SelectedIndex;
            estimate.Value.SportEventProbabilities = estimateall.Value.SportEventProbabilities.Where(x => x.SportEvent.SportEventContext.Stage.Order == selectedIndex + 1).ToList();
            GetPredictionRound();
        }

        /// <summary>
        /// Builds the prediction list, grouped by round, from estimate. When there is nothing to
        /// show, it hides the list and shows the ad view in its place.
        /// </summary>
        private void GetPredictionRound()
        {
            PredictionTable.Clear();
            estimatematchlist.IsVisible = true;
            teamAdversite4.IsVisible = false;
            // The width of the page sets the probability bar widths. The main page must have been
            // laid out, or this width is not yet the real one.
            var pageWidth = Xamarin.Forms.Application.Current.MainPage.Width;

            if (estimate != null)
            {
                // Only matches that start after DateTime.Now are included. Matches already under
                // way or finished are dropped.
                foreach (var item in estimate.Value.SportEventProbabilities.Where(x => x.SportEvent.StartTime > DateTime.Now).ToList())
                {
                    // When a match lacks any of the indexes read below, an exception is caught and
                    // only that match is skipped.
                    try
                    {
                        // The first market's outcomes are read in the order home, away, draw. Each
                        // bar width is the probability divided by 100, times the page width less
                        // 10. The labels use "1", "2" and "0" for home, away and draw.
                        Estimatelist.Add(new EstimateUI
                        {
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeEstimate = (item.Markets[0].Outcomes[0].Probability / 100) * (pageWidth - 10),
                            AwayEstimate = (item.Markets[0].Outcomes[1].Probability / 100) * (pageWidth - 10),
                            DrawEstimate = (item.Markets[0].Outcomes[2].Probability / 100) * (pageWidth - 10),
                            HomeEstimateT = AppResources.MS_MAC_SONUCU + "1" + ": %" + item.Markets[0].Outcomes[0].Probability.ToString(),
                            AwayEstimateT = AppResources.MS_MAC_SONUCU + "2" + ": %" + item.Markets[0].Outcomes[1].Probability.ToString(),
                            DrawEstimateT = AppResources.MS_MAC_SONUCU + "0" + ": %" + item.Markets[0].Outcomes[2].Probability.ToString(),
                            EventId = item.SportEvent.Id,
                            Round = item.SportEvent.SportEventContext.Round.Number
                        });
                    }
                    catch (Exception)
                    {

                    }



                }
                // Estimatelist is not cleared at the start. The grouping loop below takes every
                // item out of it, so after a run that reaches the loop, it is empty again.
                if (Estimatelist.Count > 0)
                {
                    // Each pass takes the round of the first remaining item, collects all items
                    // from that round into one group and removes them. Groups appear in order of
                    // first appearance. For example, rounds 5, 6, 5 give a group for 5 with two
                    // items, then a group for 6. Each pass removes at least one item, so the loop
                    // always ends.
                    while (Estimatelist.Count != 0)
                    {
                        int round = Estimatelist[0].Round;
                        var roundEstimates = Estimatelist.Where(x => x.Round == round).ToList();
                        var estimateGroup = new EstimateGroup { Round = round };
                        foreach (var item in roundEstimates)
                        {
                            estimateGroup.Add(item);
                        }
                        PredictionTable.Add(estimateGroup);
                        Estimatelist = Estimatelist.Where(x => x.Round != round).ToList();
                    }
                    estimatematchlist.ItemsSource = PredictionTable;
                }
                else
                {
                    // When no future match could be built, the empty list is hidden and the ad
                    // view is shown with its placement set.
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

        /// <summary>
        /// Picks the round to show first and fills SchuldeTable with it. Both paging buttons are
        /// enabled at the start, then each is set again from whether the round before or after has
        /// matches.
        /// </summary>
        protected virtual void GetFixture()
        {
            teamAdversite2.IsVisible = false;
            headerfikstur.IsVisible = true;
            matches.IsVisible = true;
            nextbtn.IsEnabled = true;
            prebtn.IsEnabled = true;
            SchuldeTable.Clear();
            if (testReturner != null)
            {
                // The value 99 marks that no round has been found yet. A round numbered 99 or
                // higher can never be chosen by this search.
                var pendingRound = 99;
                foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEventStatus.Status == "not_started").ToList())
                {
                    // Among matches that have not started, the lowest round is kept where that
                    // status occurs only once in the round. The match being checked counts itself,
                    // so the count is exactly 1. For example, if round 3 has four such matches and
                    // round 5 has one, round 5 is picked.
                    if (item.SportEvent.SportEventContext.Round.Number < pendingRound && testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number && x.SportEventStatus.Status == "not_started").ToList().Count <= 1)
                    {
                        pendingRound = item.SportEvent.SportEventContext.Round.Number;
                    }
                }
                // When no round qualifies, the else branch shows the highest round number instead.
                if (pendingRound != 99)
                {
                    // Setting roundnumber here gives the previous and next handlers their starting
                    // point.
                    roundnumber = pendingRound;
                    int oddevencounter = 0;
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == pendingRound).ToList())
                    {
                        var homehalfscore = "";
                        var eventscore = "";
                        var awayfullscore = "";
                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            homehalfscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                        }

                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            eventscore = item.SportEventStatus.HomeScore.ToString();
                            awayfullscore = item.SportEventStatus.AwayScore.ToString();
                        }

                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {

                            homehalfscore = AppResources.ERT_ERTELENDİ;
                        }

                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {

                            homehalfscore = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            homehalfscore = AppResources.KAP_KAPATILDI;
                        }
                        SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = homehalfscore,
                            AwayHalfTimeScore = "",
                            HomeFTScore = eventscore,
                            AwayFTScore = awayfullscore,
                            Itembgcolor = oddevencounter % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                            EventStatus = item.SportEventStatus.Status
                        });

                        oddevencounter++;
                    }
                    if (pendingRound != 0)
                    {
                        hafta.Text = pendingRound.ToString() + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;

                    }
                    matches.ItemsSource = SchuldeTable;
                    // nextbtn is enabled only when round pendingRound + 1 has matches, and prebtn
                    // only when pendingRound - 1 has.
                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == pendingRound + 1).ToList().Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }

                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == pendingRound - 1).ToList().Count == 0)
                    {
                        prebtn.IsEnabled = false;
                    }
                    else
                    {
                        prebtn.IsEnabled = true;
                    }
                }
                else
                {
                    // The highest round number found in the stage's schedule is used. It starts at
                    // 0, so an empty schedule gives round 0, an empty list and the playoff label.
                    var maxround = 0;
                    foreach (var item in testReturner.Value.Schedules)
                    {
                        if (item.SportEvent.SportEventContext.Round.Number > maxround)
                        {
                            maxround = item.SportEvent.SportEventContext.Round.Number;
                        }
                    }
                    roundnumber = maxround;
                    var oddevencounter = 0;
                    // This builds the rows in the same way as the branch above, for the round with
                    // the highest number.
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == maxround).ToList())
                    {
                        var homehalfscore = "";
                        var eventscore = "";
                        var awayfullscore = "";
                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            homehalfscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                        }

                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            eventscore = item.SportEventStatus.HomeScore.ToString();
                            awayfullscore = item.SportEventStatus.AwayScore.ToString();
                        }

                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {

                            homehalfscore = AppResources.ERT_ERTELENDİ;
                        }

                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {

                            homehalfscore = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            homehalfscore = AppResources.KAP_KAPATILDI;
                        }
                        SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = homehalfscore,
                            AwayHalfTimeScore = "",
                            HomeFTScore = eventscore,
                            AwayFTScore = awayfullscore,
                            Itembgcolor = oddevencounter % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                            EventStatus = item.SportEventStatus.Status
                        });

                        oddevencounter++;
                    }
                    if (maxround != 0)
                    {
                        hafta.Text = maxround.ToString() + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }

                    matches.ItemsSource = SchuldeTable;
                    // The button states are set the same way, here from maxround: with no later
                    // round, next is disabled.
                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == maxround + 1).ToList().Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }

                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == maxround - 1).ToList().Count == 0)
                    {
                        prebtn.IsEnabled = false;
                    }
                    else
                    {
                        prebtn.IsEnabled = true;
                    }
                }
            }

        }

        protected async void TapGestureRecognizer_Tapped_11(object sender, EventArgs e)
        {
            // The row's BindingContext is an EstimateUI. Only its EventId is passed, with an empty
            // status.
            var prediction = (EstimateUI)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new NewCouruselViewTest(prediction.EventId, "", "", "", "SOCCER", "", false));
        }

        /// <summary>
        /// Closes the page: first as a modal, and if that call throws, by popping it from the
        /// navigation stack instead.
        /// </summary>
        protected async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception)
            {
                await Navigation.PopAsync();
            }           
        }
    }
}
