/*
 * Builds the fixture list for one tournament round from the schedules in testReturner and binds it
 * to the matches list. GetFixture picks a round and turns each matching schedule into a row with
 * half-time text, full-time scores, an alternating background and a live colour. It then sets the
 * round label, and enables the previous and next buttons when neighbouring round numbers exist.
 * The chosen round goes into roundnumber, and SchuldeTable is cleared and refilled on every call.
 * A tap handler opens a news page from the tapped element's binding context.
 */
using jalraren.Models;
using jalraren.Resources;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class Euro2020Page : LeaguesPage
    {
        /// <summary>
        /// Fills SchuldeTable with one round and sets the round label and the previous/next
        /// buttons. When some "sr:competition:15995" round holds at most one fixture, the lowest
        /// such round is shown; otherwise the highest round number across all schedules is shown.
        /// It stands for LeaguesPage's GetFixture, which the stage picker calls.
        /// </summary>
        protected override void GetFixture()
        {
            // Clearing first stops rows from an earlier call piling up; when testReturner is null
            // the table ends empty while the label, buttons and roundnumber keep their previous
            // values.
            SchuldeTable.Clear();
            if (testReturner != null)
            {

                // 99 marks "nothing found": only rounds numbered below it can be picked, and if
                // none qualifies the else branch below takes over.
                int round = 99;

                foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Competition.Id == "sr:competition:15995"))
                {

                    if (item.SportEvent.SportEventContext.Round.Number < round)
                    {
                        // The count includes item itself, so it is at least one and the test
                        // really means "this round has exactly one fixture". For example, with
                        // rounds 1, 1, 2 and 3 where rounds 2 and 3 are single, round becomes 2
                        // and then stays 2, because 3 is not below it. The result does not depend
                        // on schedule order.
                        if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Competition.Id == "sr:competition:15995").ToList().Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number).ToList().Count <= 1)
                        {
                            round = item.SportEvent.SportEventContext.Round.Number;
                        }
                    }
                }

                if (round != 99)
                {

                    roundnumber = round;


                    int c = 0;
                    // Unlike the search above, this filter spans every competition and also takes
                    // any schedule numbered 99, so those rows sit among the chosen round's rows in
                    // schedule order.
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round || x.SportEvent.SportEventContext.Round.Number == 99))
                    {
                        var halfTimeHome = "";
                        var FtHome = "";
                        var FtAway = "";

                        // Only the first period score is used, and only when period scores exist;
                        // otherwise the half-time text stays empty unless a status check below
                        // replaces it.
                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            halfTimeHome = AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";

                        }

                        // Full-time scores are filled only for statuses outside these four. A live
                        // match at 1-0 shows "1" and "0", while a not_started match shows blanks.
                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            FtHome = item.SportEventStatus.HomeScore.ToString();
                            FtAway = item.SportEventStatus.AwayScore.ToString();

                        }

                        // These checks run after the half-time text is built, so a postponed,
                        // canceled or closed match shows the status text instead of any half-time
                        // score.
                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.ERT_ERTELENDİ;

                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.KAP_KAPATILDI;
                        }

                        // Counter c drives the striping: rows 0, 2 and 4 get the grey background
                        // and rows 1, 3 and 5 get white; only a status of "live" turns the event
                        // colour red.
                        SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = halfTimeHome,
                            AwayHalfTimeScore = "",
                            HomeFTScore = FtHome,
                            AwayFTScore = FtAway,
                            Itembgcolor = c % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                            EventStatus = item.SportEventStatus.Status

                        });
                        c++;
                    }
                    

                    // Round 0 is labelled as the playoff rather than as a week; round 3, for
                    // example, shows "3." followed by the HAFTA text.
                    if (round != 0)
                    {
                        hafta.Text = round + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    

                    matches.ItemsSource = SchuldeTable;

                    // Next is enabled when at least one schedule in any competition has the round
                    // number one higher; showing round 3 with any round-4 fixture enables it.
                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList() == null || testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList().Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }

                    // Previous follows the same rule one round lower, so showing round 1 with no
                    // round-0 fixtures disables it.
                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList() == null || testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList().Count == 0)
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
                    // Fallback: start at 0 and take the highest round number over all schedules.
                    // With no schedules, or only rounds at or below 0, round stays 0, which gives
                    // the playoff label and an empty or round-0 list.
                    round = 0;
                    foreach (var item in testReturner.Value.Schedules)
                    {
                        if (item.SportEvent.SportEventContext.Round.Number > round)
                        {
                            round = item.SportEvent.SportEventContext.Round.Number;
                        }
                    }
                    roundnumber = round;

                    int i = 0;
                    // Only this single round is listed here, without the extra round-99 rows of
                    // the branch above; the rows are built the same way.
                    foreach (var item in testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round))
                    {
                        var halfTimeHome = "";
                        var FtHome = "";
                        var FtAway = "";

                        if (item.SportEventStatus.PeriodScores != null)
                        {
                            halfTimeHome = jalraren.Resources.AppResources.IY_ILK_YARI + " ( " + item.SportEventStatus.PeriodScores[0].HomeScore.ToString() + " - " + item.SportEventStatus.PeriodScores[0].AwayScore.ToString() + " )";

                        }

                        if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                        {
                            FtHome = item.SportEventStatus.HomeScore.ToString();
                            FtAway = item.SportEventStatus.AwayScore.ToString();

                        }

                        if (item.SportEventStatus.MatchStatus == "postponed")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.ERT_ERTELENDİ;

                        }
                        if (item.SportEventStatus.MatchStatus == "canceled")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (item.SportEventStatus.MatchStatus == "closed")
                        {
                            halfTimeHome = jalraren.Resources.AppResources.KAP_KAPATILDI;
                        }

                        SchuldeTable.Add(new NewGroupedMatchModel.NewMatchmodeldetailGroupedX()
                        {
                            EventId = item.SportEvent.Id,
                            HomeId = item.SportEvent.Competitors[0].Id,
                            AwayId = item.SportEvent.Competitors[1].Id,
                            HomeName = item.SportEvent.Competitors[0].Name,
                            AwayName = item.SportEvent.Competitors[1].Name,
                            Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                            HomeHalfTimeScore = halfTimeHome,
                            AwayHalfTimeScore = "",
                            HomeFTScore = FtHome,
                            AwayFTScore = FtAway,
                            Itembgcolor = i % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                            EventStatus = item.SportEventStatus.Status

                        });
                        i++;
                    }
                   
                    // Same labelling as the first branch: an empty schedule list reaches here with
                    // round 0 and shows the playoff text.
                    if (round != 0)
                    {
                        hafta.Text = round + "." + AppResources.HAFTA;
                    }
                    else
                    {
                        hafta.Text = AppResources.PLAYOFF;
                    }
                    

                    matches.ItemsSource = SchuldeTable;

                    // With no schedules at all, neither round 1 nor round -1 exists, so both
                    // buttons end up disabled.
                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList() == null || testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round + 1).ToList().Count == 0)
                    {
                        nextbtn.IsEnabled = false;
                    }
                    else
                    {
                        nextbtn.IsEnabled = true;
                    }

                    if (testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList() == null || testReturner.Value.Schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round - 1).ToList().Count == 0)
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
        /// Handles a tap on a news item in the page's layout and opens its detail page.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_12(object sender, EventArgs e)
        {
            // The cast requires the tapped element's BindingContext to be a NewsListModel; any
            // other context throws InvalidCastException.
            Models.NewsListModel item = (Models.NewsListModel)((BindableObject)sender).BindingContext;
            // The page is pushed onto the navigation stack with the item's Id passed as a string.
            await Navigation.PushAsync(new NewsPage(item.Id.ToString()));
        }

    }
}
