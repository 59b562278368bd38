/*
 * Drives the fixture and prediction lists of a basketball league page, which is a partial class.
 * The picker handlers narrow the full fixture and probability sets to one stage, where the stage
 * order equals the picker index plus one. They then call GetFixture or GetPredictionRound to
 * rebuild the bound collections. GetFixture picks a starting round and sets roundnumber along with
 * the enabled state of prebtn and nextbtn. The previous and next tap handlers then step
 * roundnumber by one and rebuild SchuldeTable for that round. Other tap handlers open pickers or
 * push a match detail page built from the tapped row's binding context.
 */
using System;
using System.Linq;
using jalraren.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Resources;
using static jalraren.Models.NewGroupedMatchModel;
using static jalraren.Models.SchuldeBasketball;

namespace jalraren.Views
{
    public partial class NewBasketballLeagues : ContentPage
    {
        /// <summary>
        /// Shows the round before roundnumber, but only while prebtn is enabled, so it relies on
        /// GetFixture or a later step having set that flag. The field is decremented and the local
        /// round holds the new value, so both stay equal for the rest of the handler.
        /// </summary>
        private void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {

            if (prebtn.IsEnabled)
            {
                int round = this.roundnumber - 1;
                this.roundnumber--;
                // The same SchuldeTable instance is cleared and refilled, then assigned again as
                // ItemsSource, so the list shows only the new round's matches.
                SchuldeTable.Clear();

                // Stepping back means a later round exists, so next navigation is enabled again
                // without checking.
                nextbtn.IsEnabled = true;
                int rowIndex = 0;
                var roundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList();
                foreach (var item in roundEvents)
                {
                    string eventdurum = "";
                    string score1 = "";
                    string score2 = "";
                    // Scores are filled in only when the match status is none of postponed,
                    // canceled, closed or not_started; in those four cases both score strings stay
                    // empty.
                    if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                    {
                        score1 = item.SportEventStatus.HomeScore.ToString();                        
                        score2 = item.SportEventStatus.AwayScore.ToString();
                    }
                    // The status text goes into the HomeHalfTimeScore field while
                    // AwayHalfTimeScore is left empty. A closed match gets its label but no score,
                    // and a not_started match gets neither.
                    if( item.SportEventStatus.MatchStatus == "postponed")
                    {
                        eventdurum = AppResources.ERT_ERTELENDİ;

                    }
                    if (item.SportEventStatus.MatchStatus == "canceled")
                    {
                        eventdurum = AppResources.IPT_IPTAL_EDILDI;
                    }
                    if (item.SportEventStatus.MatchStatus == "closed")
                    {
                        eventdurum = AppResources.KAP_KAPATILDI;
                    }
                    SchuldeTable.Add(new NewMatchmodeldetailGroupedX()
                    {
                        EventId = item.SportEvent.Id,
                        HomeId = item.SportEvent.Competitors[0].Id,
                        AwayId = item.SportEvent.Competitors[1].Id,
                        HomeName = item.SportEvent.Competitors[0].Name,
                        AwayName = item.SportEvent.Competitors[1].Name,
                        Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                        HomeHalfTimeScore = eventdurum,
                        AwayHalfTimeScore = "",
                        HomeFTScore = score1,
                        AwayFTScore = score2,
                        Itembgcolor = rowIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                        EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "\t#000000",
                        EventStatus = item.SportEventStatus.Status,
                    });

                    // rowIndex alternates the row background: even rows are grey, odd rows white.
                    rowIndex++;
                }

                // Round number 0 is labelled as playoff; any other number is shown as the round
                // followed by the localized week label, e.g. round 7 gives "7." plus that label.
                if (round != 0)
                {
                    hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                }
                else
                {
                    hafta.Text = AppResources.PLAYOFF;
                }
                this.matches.ItemsSource = SchuldeTable;
                // Looks one round further back. If round-1 has no events, the tapped layout itself
                // is disabled so the user cannot step below the first round that has matches.
                if (stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round-1).ToList().Count == 0)
                {
                    (sender as StackLayout).IsEnabled = false;
                }


            }



        }

        /// <summary>
        /// Mirror of the previous handler. It runs only while nextbtn is enabled, increments
        /// roundnumber, re-enables prebtn and rebuilds SchuldeTable for the new round.
        /// </summary>
        private void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {



            if (nextbtn.IsEnabled)
            {
                int round = this.roundnumber + 1;
                this.roundnumber++;
                prebtn.IsEnabled = true;
                SchuldeTable.Clear();

                int rowIndex = 0;
                var roundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList();
                foreach (var item in roundEvents)
                {
                    string eventdurum = "";
                    string score1 = "";
                    string score2 = "";
                    if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                    {
                        score1 = item.SportEventStatus.HomeScore.ToString();
                        score2 = item.SportEventStatus.AwayScore.ToString();
                    }
                    if (item.SportEventStatus.MatchStatus == "postponed")
                    {
                        eventdurum = AppResources.ERT_ERTELENDİ;

                    }
                    if (item.SportEventStatus.MatchStatus == "canceled")
                    {
                        eventdurum = AppResources.IPT_IPTAL_EDILDI;
                    }
                    if (item.SportEventStatus.MatchStatus == "closed")
                    {
                        eventdurum = AppResources.KAP_KAPATILDI;
                    }
                    SchuldeTable.Add(new NewMatchmodeldetailGroupedX()
                    {
                        EventId = item.SportEvent.Id,
                        HomeId = item.SportEvent.Competitors[0].Id,
                        AwayId = item.SportEvent.Competitors[1].Id,
                        HomeName = item.SportEvent.Competitors[0].Name,
                        AwayName = item.SportEvent.Competitors[1].Name,
                        Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                        HomeHalfTimeScore = eventdurum,
                        AwayHalfTimeScore = "",
                        HomeFTScore = score1,
                        AwayFTScore = score2,
                        Itembgcolor = rowIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                        EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "\t#000000",
                        EventStatus = item.SportEventStatus.Status,
                    });

                    rowIndex++;
                }
                if (round != 0)
                {
                    hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                }
                else
                {
                    hafta.Text = AppResources.PLAYOFF;
                }
                this.matches.ItemsSource = SchuldeTable;
                // If round+1 has no events, the tapped layout is disabled, which stops forward
                // navigation at the last round that has matches.
                if (stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList().Count == 0)
                {
                    (sender as StackLayout).IsEnabled = false;
                }
            }
        }


        /// <summary>
        /// Opens the detail page for a fixture row. The tapped view's BindingContext must be a
        /// NewMatchmodeldetailGroupedX, otherwise the cast throws. Its EventId and EventStatus are
        /// passed along with the sport name.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_7(object sender, EventArgs e)
        {
            
            await Navigation.PushAsync(new NewBasketballCouruselView((((NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext).EventId), (((NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext).EventStatus), "", "", "BASKETBALL", "", false));

        }

        private void fixpicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var pck = (Picker)sender;
            // The selected index is read from fixpicker directly rather than from the sender.
            int selectedIndex = fixpicker.SelectedIndex;
            // Stage orders are matched one-based against the picker index, so the picker's items
            // must be listed in stage order. Index 0 selects stage order 1. This narrows
            // stageFixture from the full fixturall set, and GetFixture then works only on that
            // stage.
            this.stageFixture.Value.Summaries = fixturall.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Stage.Order == (selectedIndex + 1)).ToList();
            GetFixture();



        }

        /// <summary>
        /// Focusing the picker opens its selection UI; the tap area serves as the visible trigger
        /// for the picker.
        /// </summary>
        private void TapGestureRecognizer_Tapped_10(object sender, EventArgs e)
        {

            fixpicker.Focus();
        }

        private void TapGestureRecognizer_Tapped_12(object sender, EventArgs e)
        {

            seapicker.Focus();
        }

        private void seapicker_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The league id is the third colon-separated part of the selected season's Id, e.g.
            // "a:b:c" yields "c". An Id with fewer than three parts makes the index throw.
            leaguid = seasonlist[seapicker.SelectedIndex].Id.Split(':')[2];

            (pckGruplar.Parent as StackLayout).IsVisible = false;
            fiksturpicker.IsVisible = false;
            pckGruplar.ItemsSource = null;
            GetData();
        }

        private void TapGestureRecognizer_Tapped_8(object sender, EventArgs e)
        {

            prepicker.Focus();
        }

        private void prepicker_SelectedIndexChanged(object sender, EventArgs e)
        {

            int selectedIndex = prepicker.SelectedIndex;
            // Uses the same index-to-stage mapping as the fixture picker: index 0 keeps only
            // probabilities whose stage order is 1. This replaces estimate's list, taken from the
            // unfiltered estimateall, before the view is rebuilt.
            estimate.Value.SportEventProbabilities = estimateall.Value.SportEventProbabilities.Where(x => x.SportEvent.SportEventContext.Stage.Order == (selectedIndex + 1)).ToList();
            GetPredictionRound();
        }
        /// <summary>
        /// Builds the grouped prediction list. Upcoming events with both probabilities non-zero
        /// become EstimateUI rows in Estimatelist, and those rows are then grouped by round into
        /// PredictionTable. When nothing qualifies, the list is hidden and an ad banner shown in
        /// its place.
        /// </summary>
        private void GetPredictionRound()
        {
            PredictionTable.Clear();
            estimatematchlist.IsVisible = true;
            teamAdversite4.IsVisible = false;
            // The page width sizes the probability bars, so the main page must already be laid out
            // when this runs.
            double w = Application.Current.MainPage.Width;
            if (estimate != null)
            {


                // Only events whose start time is later than the current local time are
                // considered, so finished and started matches get no prediction row.
                foreach (var item in estimate.Value.SportEventProbabilities.Where(x => x.SportEvent.StartTime > DateTime.Now).ToList())
                {
                    // Any exception while reading an item's markets or outcomes skips that item
                    // only, so events without the expected market data are dropped quietly.
                    try
                    {
                        // An event is listed only when both the first and second outcome of the
                        // first market have non-zero probability.
                        if (item.Markets[0].Outcomes[1].Probability != 0 && item.Markets[0].Outcomes[0].Probability != 0)
                        {
                            Estimatelist.Add(new EstimateUI
                            {
                                HomeName = item.SportEvent.Competitors[0].Name,
                                AwayName = item.SportEvent.Competitors[1].Name,
                                Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeEstimate = (item.Markets[0].Outcomes[0].Probability / 100) * (w - 10),
                                AwayEstimate = (item.Markets[0].Outcomes[1].Probability / 100) * (w - 10),
                                HomeEstimateT = AppResources.MS_MAC_SONUCU + "1: %" + (item.Markets[0].Outcomes[0].Probability).ToString(),
                                AwayEstimateT = AppResources.MS_MAC_SONUCU + "2: %" + (item.Markets[0].Outcomes[1].Probability).ToString(),
                                EventId = item.SportEvent.Id,
                                Round = item.SportEvent.SportEventContext.Round.Number
                            });

                        }
                    }
                    catch (Exception)
                    {

                    }



                }
                // Rows are grouped round by round in the order each round first appears. Example:
                // rows with rounds 3, 4, 3 produce a group for round 3 with two rows, then a group
                // for round 4. Each pass takes the first row's round, copies its rows into a group
                // and removes them, so the loop ends when Estimatelist is empty.
                if (Estimatelist.Count > 0)
                {
                    while (Estimatelist.Count != 0)
                    {
                        int round = Estimatelist[0].Round;
                        var roundItems = Estimatelist.Where(x => x.Round == round).ToList();

                        EstimateGroup estimateGroup = new EstimateGroup { Round = round };
                        foreach (var item in roundItems)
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
                    // No qualifying predictions: the list is swapped for the ad view and the
                    // banner placement is set.
                    estimatematchlist.IsVisible = false;
                    teamAdversite4.IsVisible = true;
                    tahminerrorbanner.AdPlace = "BasketballLeagueCenter";
                }

            }
            else
            {
                estimatematchlist.IsVisible = false;
                teamAdversite4.IsVisible = true;
                tahminerrorbanner.AdPlace = "BasketballLeagueCenter";
            }

        }




        /// <summary>
        /// Chooses which round to show first for the current stage and renders it. It also sets
        /// roundnumber, nextbtn and prebtn, which the previous and next tap handlers depend on.
        /// </summary>
        private void GetFixture()
        {
            SchuldeTable.Clear();
            if (stageFixture != null)
            {
                // 99 is a sentinel meaning no round chosen yet. A round numbered 99 or higher can
                // never pass the less-than test below.
                int round = 99;
                // Round 0 is excluded here, so the playoff round is never picked as the starting
                // round by this search.
                var numberedRoundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number != 0
                                                                                          ).ToList();

                foreach (var item in numberedRoundEvents)
                {
                    // Keeps the lowest numbered round whose count of events with Status other than
                    // ended is at most one. Example: round 2 has two unfinished events and round 3
                    // has one; round 3 is chosen unless a lower round also qualifies.
                    if (item.SportEvent.SportEventContext.Round.Number < round && (stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number != 0
                                  && x.SportEventStatus.Status != "ended").ToList()).Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number).ToList().Count() <= 1)
                    {
                        round = item.SportEvent.SportEventContext.Round.Number;
                    }

                }
                if (round != 99)
                {
                    this.roundnumber = round;
                    int rowIndex = 0;
                    foreach (var item in stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList())
                    {
                        string eventdurum = "";
                        string score1 = "";
                        string score2 = "";
                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            score1 = item.SportEventStatus.HomeScore.ToString();
                            score2 = item.SportEventStatus.AwayScore.ToString();
                        }
                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            eventdurum = AppResources.ERT_ERTELENDİ;

                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            eventdurum = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            eventdurum = AppResources.KAP_KAPATILDI;
                        }
                        SchuldeTable.Add(new NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = eventdurum,
                            AwayHalfTimeScore = "",
                            HomeFTScore = score1,
                            AwayFTScore = score2,
                            Itembgcolor = rowIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "\t#000000",
                            EventStatus = item.SportEventStatus.Status
                        });

                        rowIndex++;
                    }

                    if (round != 0)
                    {
                        hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    this.matches.ItemsSource = SchuldeTable;
                    // Next is enabled only when round+1 has at least one event;
                    // Where(...).ToList() does not return null, so the count decides.
                    var nextRoundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList();
                    if (nextRoundEvents == null || nextRoundEvents.Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }
                    // Previous is enabled only when round-1 has events, so with round 1 it depends
                    // on whether any round-0 events exist.
                    var previousRoundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList();
                    if (previousRoundEvents == null || previousRoundEvents.Count == 0)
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
                    // No numbered round qualified, so the highest round number in the stage is
                    // shown instead. Counting starts at 0, so if no event has a positive round
                    // number, round stays 0 and the playoff label is used.
                    round = 0;
                    foreach (var item in stageFixture.Value.Summaries)
                    {
                        if (item.SportEvent.SportEventContext.Round.Number > round)
                        {
                            round = item.SportEvent.SportEventContext.Round.Number;

                        }
                    }
                    this.roundnumber = round;
                    int rowIndex = 0;
                    foreach (var item in stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round).ToList())
                    {
                        string eventdurum = "";
                        string score1 = "";
                        string score2 = "";
                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            score1 = item.SportEventStatus.HomeScore.ToString();
                            score2 = item.SportEventStatus.AwayScore.ToString();
                        }
                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            eventdurum = AppResources.ERT_ERTELENDİ;

                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            eventdurum = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            eventdurum = AppResources.KAP_KAPATILDI;
                        }
                    
                        SchuldeTable.Add(new NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = eventdurum,
                            AwayHalfTimeScore = "",
                            HomeFTScore = score1,
                            AwayFTScore = score2,
                            Itembgcolor = rowIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "\t#000000",
                            EventStatus=item.SportEventStatus.Status
                        });

                        rowIndex++;

                    }

                    if (round != 0)
                    {
                        hafta.Text = round.ToString() + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    this.matches.ItemsSource = SchuldeTable;
                    var nextRoundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList();
                    if (nextRoundEvents == null || nextRoundEvents.Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }
                    var previousRoundEvents = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList();
                    if (previousRoundEvents == null || previousRoundEvents.Count == 0)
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
        /// <summary>
        /// Opens the detail page for a prediction row. The tapped view's BindingContext must be an
        /// EstimateUI; no event status is known here, so an empty string is passed for it.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_11(object sender, EventArgs e)
        {

            await Navigation.PushAsync(new NewBasketballCouruselView((((EstimateUI)((BindableObject)sender).BindingContext).EventId), "", "", "", "BASKETBALL", "", false));
        }

        /// <summary>
        /// Closes the page whether it was shown modally or pushed. If popping a modal page throws,
        /// the page is popped from the navigation stack instead.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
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
