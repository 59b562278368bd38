/*
 * Fills the page's match list with a single round of the schedule data held in testReturner, and
 * opens a news page when a news row is tapped. GetFixture first looks for the lowest round that
 * holds exactly one cup-numbered match. If there is none, it falls back to the highest round
 * number across all schedules. Either way it stores the chosen round in roundnumber, turns every
 * schedule of that round into a row in SchuldeTable, binds that table to the list, labels the
 * round and enables the next and previous buttons by whether other rounds lie on each side.
 */
using jalraren.Models;
using jalraren.Resources;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class Euro2020LeftPage : LeaguesPage
    {
        /// <summary>
        /// Rebuilds SchuldeTable for one round of testReturner and sets the round label and the
        /// next/previous buttons to match; does nothing when testReturner is null. It stands for
        /// LeaguesPage's GetFixture, which the stage picker calls.
        /// </summary>
        protected override void GetFixture()
        {
            // Cleared before the null check, so SchuldeTable is emptied even when testReturner is
            // null and nothing is added back.
            SchuldeTable.Clear();
            if (testReturner != null)
            {
                var cupSchedules = testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.CupRoundMatchNumber != null).ToList();

                // This repeats the filter already applied to cupSchedules, so both lists hold the
                // same cup-numbered schedules.
                var cupMatches = cupSchedules.Where(x => x.SportEvent.SportEventContext.Round.CupRoundMatchNumber != null).ToList();
                // 99 marks "no round picked yet"; since the test below is strictly less than the
                // current pick, a cup round numbered 99 or higher can never be chosen.
                var pickedRound = new
                {
                    round = 99,
                };
                foreach (var item in cupMatches)
                {
                    // The item is itself cup-numbered, so the count is at least 1 and "<= 1" means
                    // its round has exactly one cup-numbered match; the loop keeps the lowest such
                    // round. Example: round 4 with two cup matches and rounds 5 and 6 with one
                    // each picks 5.
                    if (item.SportEvent.SportEventContext.Round.Number < pickedRound.round && testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number).Where(x => x.SportEvent.SportEventContext.Round.CupRoundMatchNumber != null).ToList().Count <= 1)
                    {
                        pickedRound = new
                        {
                            round = item.SportEvent.SportEventContext.Round.Number,
                        };
                    }
                }
                if (pickedRound.round != 99)
                {
                    roundnumber = pickedRound.round;
                    var rowIndex = 0;
                    // Every schedule of the picked round becomes a row, not only the cup-numbered
                    // ones.
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == pickedRound.round))
                    {
                        var periodscore = "";
                        var homescore = "";
                        var awayscore = "";
                        // Only the first period score is used, giving the first-half resource text
                        // followed by e.g. " ( 1 - 0 )".
                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            periodscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                        }
                        // Full-time scores are filled only for statuses outside these four, so
                        // not-started, postponed, canceled and closed matches show blank scores.
                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            homescore = item.SportEventStatus.HomeScore.ToString();
                            awayscore = item.SportEventStatus.AwayScore.ToString();
                        }
                        // These checks run after the first-half step, so a postponed, canceled or
                        // closed match shows its status text in place of the first-half score.
                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            periodscore = AppResources.ERT_ERTELENDİ;
                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            periodscore = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            periodscore = AppResources.KAP_KAPATILDI;
                        }
                        // Competitors[0] is taken as home and [1] as away, so each event needs at
                        // least two competitors; all of the status or half-time text goes in
                        // HomeHalfTimeScore while AwayHalfTimeScore stays empty.
                        this.SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = periodscore,
                            AwayHalfTimeScore = "",
                            HomeFTScore = homescore,
                            AwayFTScore = awayscore,
                            Itembgcolor = rowIndex % 2 == 0?"#d1d8e0":"#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live"?"#FF0000":"\t#000000",
                            EventStatus = item.SportEventStatus.Status,
                        });
                        // rowIndex drives the alternating shading: rows 0, 2, 4 get #d1d8e0 and
                        // the odd rows white, restarting on every rebuild.
                        rowIndex++;
                    }
                    // A round numbered 0 gets the play-off label; any other round, e.g. 3, shows
                    // "3." followed by the week text.
                    if (pickedRound.round != 0)
                    {
                        hafta.Text = pickedRound.round + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    matches.ItemsSource = SchuldeTable;
                    // Next is enabled only when some cup-numbered schedule has a higher round
                    // number; non-cup rounds beyond it do not count.
                    var nextRounds = testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number > pickedRound.round && x.SportEvent.SportEventContext.Round.CupRoundMatchNumber != null).ToList();
                    if (nextRounds == null || nextRounds.Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }
                    // Likewise, previous is enabled only when a cup-numbered schedule sits in a
                    // lower round.
                    var previousRounds = testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number < pickedRound.round && x.SportEvent.SportEventContext.Round.CupRoundMatchNumber != null).ToList();
                    if (previousRounds == null || previousRounds.Count == 0)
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
                    // Reached when no cup-numbered round below 99 has a single match, which
                    // includes schedule data with no cup-numbered matches at all.
                    var max = new
                    {
                        round = 0,
                    };
                    // Starting from 0, the loop leaves max.round at the highest positive round
                    // number, or at 0 when no round number is above 0.
                    foreach (var item in testReturner.Value.Schedules)
                    {
                        if (item.SportEvent.SportEventContext.Round.Number > max.round)
                        {
                            max = new
                            {
                                round = item.SportEvent.SportEventContext.Round.Number,
                            };
                        }
                    }
                    roundnumber = max.round;
                    var rowIndex = 0;
                    // The rows are built exactly as in the cup branch above, including status
                    // text, score blanking and shading.
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == max.round).ToList())
                    {
                        var periodscore = "";
                        var homescore = "";
                        var awayscore = "";
                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            periodscore = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";
                        }
                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            homescore = item.SportEventStatus.HomeScore.ToString();
                            awayscore = item.SportEventStatus.AwayScore.ToString();
                        }
                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            periodscore = AppResources.ERT_ERTELENDİ;
                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            periodscore = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            periodscore = AppResources.KAP_KAPATILDI;
                        }

                        this.SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = periodscore,
                            AwayHalfTimeScore = "",
                            HomeFTScore = homescore,
                            AwayFTScore = awayscore,
                            Itembgcolor = rowIndex % 2 == 0?"#d1d8e0":"#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live"?"#FF0000":"\t#000000",
                            EventStatus = item.SportEventStatus.Status,
                        });
                        rowIndex++;
                    }
                    // When no round number is positive, max.round is still 0 and the label falls
                    // back to play-off.
                    if (max.round != 0)
                    {
                        hafta.Text = max.round + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    matches.ItemsSource = SchuldeTable;
                    {
                        // Unlike the cup branch, these lookups ignore CupRoundMatchNumber. Because
                        // max.round is at least every round number, no schedule lies above it, so
                        // this branch always disables next.
                        var nextRounds = testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number > max.round).ToList();
                        if (nextRounds == null || nextRounds.Count == 0)
                        {
                            nextbtn.IsEnabled = false;
                        }
                        else
                        {
                            nextbtn.IsEnabled = true;
                        }
                        // Previous is enabled if any schedule, cup-numbered or not, has a lower
                        // round number.
                        var previousRounds = testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number < max.round).ToList();
                        if (previousRounds == null || previousRounds.Count == 0)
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
        }
        /// <summary>
        /// Opens the tapped news item. The sender must be a BindableObject whose BindingContext is
        /// a NewsListModel, or the casts throw; as an async void handler, such an exception or one
        /// from PushAsync reaches no caller.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_12(object sender, EventArgs e)
        {
            var news = ((NewsListModel)((BindableObject)sender).BindingContext);
            // The item's Id is passed to NewsPage as a string, and the page is pushed onto this
            // page's navigation stack.
            await Navigation.PushAsync(new NewsPage(news.Id.ToString()));
        }
    }
}
