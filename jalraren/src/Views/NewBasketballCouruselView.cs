/*
 * Loads one basketball match's summary from a web service and spreads it over the match-center
 * page: team header and logos, score and state label, period table, match details, team statistics
 * and both box scores. ExecuteEventSummaryCommand is the hub of the file. The live-tracker,
 * statistics, box-score and nation commands reload through it, and RunTimer calls it again every
 * 15 seconds for live and upcoming matches. It also writes page state that the later requests
 * read: homeTeamId, awayTeamId, the team names, seasonId, groupIdt and matchStatus feed the
 * standings and comparison calls, and timerstate keeps a single refresh timer running. Those calls
 * therefore need one summary load before them, or they use whatever those members held before.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Timers;
using jalraren.Models;
using jalraren.Models.BasketballEventSummary;
using jalraren.Models.BasketballPointTableModel;
using PeriodScore = jalraren.Models.BasketballTeamSummariesModel.PeriodScore;
using Player = jalraren.Models.BasketballTeamSummariesModel.Player;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xam.Plugin.TabView;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        /// <summary>
        /// Builds the page in a fixed order: header, score and state, period table, match details,
        /// team statistics, then box scores. Timer ticks and other tab commands re-enter it, so
        /// each list it rebuilds is cleared or replaced first. The match-detail list is the
        /// exception and is filled only once. An exception anywhere in the body ends the update at
        /// that point, and the parts already set keep their new values.
        /// </summary>
        public async System.Threading.Tasks.Task ExecuteEventSummaryCommand(string eventId)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // Only the language part of the UI culture goes into the request path: "en-US"
                // gives "en", and a name without a dash is used whole.
                string ln = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The language is a path segment and the event id is passed as the EventId query
                // value. Any HTTP or network failure throws here and goes straight to the catch
                // below.
                var response = await httpClient.GetStringAsync("https://api.example/api/BasketballV2/EventSummary/" + ln + "?EventId=" + eventId);
                // A response body holding the JSON literal null deserializes to null, and the
                // check below then leaves the page as it was.
                RootBasketballEventSummary summary = JsonConvert.DeserializeObject<RootBasketballEventSummary>(response);
                if (summary != null)
                {
                    if (first)//bir defa çalışsın diye
                    {
                        // GetSurvey is given the match status from that first load only; later
                        // timer reloads never pass a newer status to it.
                        GetSurvey(summary.Value.sport_event_status.match_status, eventId);//anket verilerini getiriyor
                        first = false;
                    }
                    // Competitor ids have at least three colon-separated parts, and the third is
                    // the numeric team id. For "sr:competitor:1234", index 2 is "1234". That
                    // number is used for the logo file name and for matching the player lists
                    // built further down.
                    var arrTeamh = summary.Value.sport_event.competitors[0].id.Split(':');
                    var arrTeama = summary.Value.sport_event.competitors[1].id.Split(':');
                    // homeTeamId and awayTeamId are stored without the "sr:competitor:" prefix.
                    // The player tables below add the prefix back to find each team's block, so both
                    // places must use the same format.
                    homeTeamId = arrTeamh[2];
                    awayTeamId = arrTeama[2];
                    // The names are kept in page members because the period-table rows and the
                    // comparison caption use them after this method returns.
                    homeTeamName = summary.Value.sport_event.competitors[0].name;
                    awayTeamName = summary.Value.sport_event.competitors[1].name;
                    //logolar

                    imghomeTeamLogo.Source = "https://images.example/images/Basketball/teams/" + arrTeamh[2] + ".png";
                    imgawayTeamLogo.Source = "https://images.example/images/Basketball/teams/" + arrTeama[2] + ".png";

                    // Like the competitor ids, the season id is split on colons and its third part
                    // becomes seasonId, which ExecuteMatchStandingCommand puts into the standings
                    // request.
                    var season = summary.Value.sport_event.sport_event_context.season.id.Split(':');
                    btnTeamHome.Text = homeTeamName;
                    btnTeamAway.Text = awayTeamName;
                    seasonId = season[2];
                    // groupIdt is reset to "0" on every load and replaced by the first group's
                    // full id when groups exist. The standings code looks for a group with this id
                    // and uses the first group when none matches.
                    groupIdt = "0";
                    if (summary.Value.sport_event.sport_event_context.groups != null && summary.Value.sport_event.sport_event_context.groups.Count > 0)
                    {
                        groupIdt = summary.Value.sport_event.sport_event_context.groups[0].id;
                    }
                    lblhomeTeamName.Text = summary.Value.sport_event.competitors[0].name;
                    lblawayTeamName.Text = summary.Value.sport_event.competitors[1].name;
                    // One fixed substring of the season name is replaced before the whole label is
                    // upper-cased with the current culture's casing rules.
                    lblSeasonLeague.Text = summary.Value.sport_event.sport_event_context.season.name.Replace("Avrupa Ligi", "EUROLEAGUE").ToUpper();
                    if (summary.Value.sport_event_status != null)
                    {
                        // The score has a space on each side, for example " 78 - 74 ", and the
                        // live-tracker line later joins it straight after the state text.
                        lblMainScore.Text = " " + summary.Value.sport_event_status.home_score + " - " + summary.Value.sport_event_status.away_score + " ";
                    }
                    if (summary.Value.sport_event_status.period_scores != null)
                    {
                        // The half-time label starts hidden on every load and is shown only when
                        // more than two periods exist. With periods 20-18, 22-25 and 19-21, the
                        // first two are summed to "( 42 - 43 )". With exactly two periods the
                        // label stays hidden.
                        lblHomeHafTimeScore.IsVisible = false;
                        if (summary.Value.sport_event_status.period_scores.Count > 2)
                        {
                            lblHomeHafTimeScore.Text = "( " + (summary.Value.sport_event_status.period_scores[0].home_score + summary.Value.sport_event_status.period_scores[1].home_score) + " - " + (summary.Value.sport_event_status.period_scores[0].away_score + summary.Value.sport_event_status.period_scores[1].away_score) + " )";
                            lblHomeHafTimeScore.IsVisible = true;
                        }
                    }
                    // An ended match records "ended" in matchStatus, shows the final-result text
                    // and reveals the period table. It starts no timer.
                    if (summary.Value.sport_event_status.match_status == "ended")
                    {
                        matchStatus = "ended";
                        lblState.Text = jalraren.Resources.AppResources.MS_MAC_SONUCU;
                        scPeriodScores.IsVisible = true;
                    }
                    // This test reads status, not match_status. Every in-play state, including
                    // halftime and pause, arrives with status "live", and match_status then picks
                    // the label.
                    if (summary.Value.sport_event_status.status == "live")
                    {
                        slLmtTitle.IsVisible = true;
                        matchStatus = "live";
                        livegif.IsVisible = true;
                        // RunTimer(1800, 0, eventId) marks timerstate "running", so however
                        // often the summary reloads, one refresh timer runs.
                        if (timerstate == "")
                        {
                            RunTimer(1800,0, eventId);
                        }

                        // At halftime the state label shows the first-half text instead of a
                        // period and clock.
                        if (summary.Value.sport_event_status.match_status == "halftime")
                        {
                            lblState.Text = jalraren.Resources.AppResources.IY_ILK_YARI;
                            scPeriodScores.IsVisible = true;
                        }
                        else if (summary.Value.sport_event_status.match_status == "pause")
                        {
                            // A pause after exactly two periods is the half-time break and gets
                            // the first-half text; a pause at any other count shows the period
                            // label with the stopped clock.
                            if (summary.Value.sport_event_status.period_scores.Count == 2)
                            {
                                lblState.Text = jalraren.Resources.AppResources.IY_ILK_YARI;
                                scPeriodScores.IsVisible = true;
                            }
                            else
                            {
                                // The label is the first character of match_status plus "P " plus
                                // the remaining clock. A status whose first character is "3" with
                                // 04:12 left gives "3P 04:12". An empty status makes Substring
                                // throw, and the catch handles it.
                                lblState.Text = summary.Value.sport_event_status.match_status.ToString().Substring(0, 1) + "P " + summary.Value.sport_event_status.clock.remaining;
                                scPeriodScores.IsVisible = true;
                            }

                        }
                        else
                        {
                            scPeriodScores.IsVisible = true;
                            // Running periods use the same label format, so the first character of
                            // match_status must be the period digit for the text to read as a
                            // period.
                            lblState.Text = summary.Value.sport_event_status.match_status.ToString().Substring(0, 1) + "P " + summary.Value.sport_event_status.clock.remaining;
                        }

                    }
                    // For a match that has not started, the start time in HH:mm replaces the score
                    // set above. A timer is started only when timerstate is empty, so an upcoming
                    // match also refreshes itself.
                    if (summary.Value.sport_event_status.match_status == "not_started")
                    {
                        matchStatus = "not_started";
                        lblState.Text = jalraren.Resources.AppResources.BASLAMADI;
                        scPeriodScores.IsVisible = false;
                        lblMainScore.Text = summary.Value.sport_event.start_time.ToString("HH:mm");
                        if (timerstate == "")
                        {
                            RunTimer(1800, 0, eventId);
                        }
                    }
                    if (summary.Value.sport_event_status.period_scores != null)
                    {
                        // The period list is emptied on every load, so the count test that follows
                        // is true whenever at least one period score exists. With an empty period
                        // list nothing is rebuilt and the table keeps its previous source.
                        basicPeriod.Clear();
                        int i = 1;
                        string p1h = "", p2h = "", p3h = "", p4h = "";
                        string p1a = "", p2a = "", p3a = "", p4a = "";

                        if (basicPeriod.Count < summary.Value.sport_event_status.period_scores.Count)
                        {
                            foreach (PeriodScore t in summary.Value.sport_event_status.period_scores)
                            {
                                // Only the first four periods are copied. A fifth or later period,
                                // such as overtime, is dropped, and periods not played yet stay as
                                // empty strings. After three periods, FoPeriod is "" for both
                                // teams.
                                if (i == 1) { p1h = t.home_score.ToString(); p1a = t.away_score.ToString(); }
                                if (i == 2) { p2h = t.home_score.ToString(); p2a = t.away_score.ToString(); }
                                if (i == 3) { p3h = t.home_score.ToString(); p3a = t.away_score.ToString(); }
                                if (i == 4) { p4h = t.home_score.ToString(); p4a = t.away_score.ToString(); }
                                i++;
                            }
                            // The loop always adds exactly two rows, home first and away second,
                            // and each row holds that team's four period columns.
                            for (int k = 0; k < 2; k++)
                            {
                                if (k == 0)
                                {
                                    basicPeriod.Add(new BasicPeriodClass()
                                    {
                                        teamName = homeTeamName,
                                        FPeriod = p1h,
                                        SPeriod = p2h,
                                        TPeriod = p3h,
                                        FoPeriod = p4h
                                    });
                                }
                                if (k == 1)
                                {
                                    basicPeriod.Add(new BasicPeriodClass()
                                    {
                                        teamName = awayTeamName,
                                        FPeriod = p1a,
                                        SPeriod = p2a,
                                        TPeriod = p3a,
                                        FoPeriod = p4a
                                    });
                                }
                            }
                            // The same collection object is reassigned every time, so the table
                            // shows the rows added during this load.
                            lstPeriodScores.ItemsSource = basicPeriod;
                        }
                    }
                    // Only case 1 can run here, so this switch leaves itembgcolor "#d1d8e0" and sw
                    // at 2 before the match-detail loop starts.
                    string itembgcolor = "#d1d8e0";
                    int sw = 1;
                    switch (sw)
                    {
                        case 1:
                            itembgcolor = "#d1d8e0";
                            sw = 2;
                            break;
                        case 2:
                            itembgcolor = "#FFFFFF";
                            sw = 1;
                            break;
                    }

                    // Match details are built only while the list is empty, so the first
                    // successful load fills them and timer reloads leave them alone.
                    if (myLastMatchDetail.Count == 0)
                    {
                        // The country flag uses the third colon part of the category id. A shorter
                        // id makes the index throw, and no detail rows are added.
                        var countryId = summary.Value.sport_event.sport_event_context.category.id.Split(':');
                        if (summary.Value.sport_event.sport_event_context.season != null)
                        {
                            if (summary.Value.sport_event.sport_event_context.season.name != null)
                            {
                                // The season row needs both a season and a season name. It applies
                                // the same substring replacement as the header, but without
                                // upper-casing.
                                myLastMatchDetail.Add(new CustomMatchDetailModel()
                                {
                                    imagePath = "https://images.example/images/General/country/" + countryId[2] + ".png",
                                    labelText = summary.Value.sport_event.sport_event_context.season.name.Replace("Avrupa Ligi", "EUROLEAGUE")
                                });
                            }
                        }
                        if (summary.Value.sport_event != null)
                        {
                            // The start time is written as day, month, four-digit year and time,
                            // separated by spaces.
                            if (summary.Value.sport_event.start_time != null)
                            {
                                myLastMatchDetail.Add(new CustomMatchDetailModel()
                                {
                                    imagePath = "livenewicon.png",
                                    labelText = summary.Value.sport_event.start_time.ToString("dd MM yyyy HH:mm")
                                });
                            }
                        }
                        if (summary.Value.sport_event.venue != null)
                        {
                            if (summary.Value.sport_event.venue.name != null)
                            {
                                // The venue row is added only when both the venue and its name are
                                // present, so the list can hold one to three rows.
                                myLastMatchDetail.Add(new CustomMatchDetailModel()
                                {
                                    imagePath = "matchvenue.png",
                                    labelText = summary.Value.sport_event.venue.name
                                });
                            }
                        }
                        // Because sw enters this loop at 2, the first row gets "#FFFFFF", the
                        // second "#d1d8e0" and the third "#FFFFFF" again, so the colours alternate
                        // row by row.
                        foreach (var item in myLastMatchDetail)
                        {
                            switch (sw)
                            {
                                case 1:
                                    itembgcolor = "#d1d8e0";
                                    sw = 2;
                                    break;
                                case 2:
                                    itembgcolor = "#FFFFFF";
                                    sw = 1;
                                    break;
                            }
                            item.itembgcolor = itembgcolor;
                        }
                        lstMatchDetail.ItemsSource = myLastMatchDetail;
                    }

                    // The statistics collection is cleared on every load so timer reloads do not
                    // stack a second set of rows under the first.
                    customStatistics.Clear();
                    // The box-score area switches to its banner state when no statistics came back
                    // or when timerstate equals "run". The score-table text is shown, skorfrm is
                    // passed to RemoveTabFrame, scTeam is hidden and the banner gets its AdPlace
                    // before it shows.
                    if (summary.Value.statistics == null || timerstate == "run")
                    {
                        scTeam.IsVisible = false;
                        lblSkorTablosu.IsVisible = true;
                        RemoveTabFrame(skorfrm);
                        skorerrorbanner.IsVisible = true;
                        skorerrorbanner.AdPlace = "BasketballMatchCenter";
                    }
                    if (summary.Value.statistics != null)
                    {
                        string hstatColor = "", astatColor = "";
                        // Only ball possession gets colours, and the two temporaries cross over in
                        // the model below. When the home share is larger, the home side shows
                        // "#fbc531". When the away share is larger, the away side shows "#6ab04c".
                        // On a tie both stay empty.
                        if (summary.Value.statistics.totals.competitors[0].statistics.ball_possession > summary.Value.statistics.totals.competitors[1].statistics.ball_possession)
                        {
                            astatColor = "#fbc531";
                        }
                        if (summary.Value.statistics.totals.competitors[0].statistics.ball_possession < summary.Value.statistics.totals.competitors[1].statistics.ball_possession)
                        {
                            hstatColor = "#6ab04c";
                        }
                        // Each value is that team's part of the combined total. With 55 and 45,
                        // the sum is 100 and the values are 0.55 and 0.45, which the bars are
                        // drawn from.
                        int totalTopPossession = summary.Value.statistics.totals.competitors[0].statistics.ball_possession + summary.Value.statistics.totals.competitors[1].statistics.ball_possession;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = astatColor,
                            astatColor = hstatColor,
                            hstatItem = "%" + summary.Value.statistics.totals.competitors[0].statistics.ball_possession,
                            astatItem = "%" + summary.Value.statistics.totals.competitors[1].statistics.ball_possession,
                            statName = jalraren.Resources.AppResources.TOPA_SAHIP_OLMA,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.ball_possession) / Convert.ToDouble(totalTopPossession),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.ball_possession) / Convert.ToDouble(totalTopPossession)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // From here on both colours are empty strings. The shares use successful
                        // free throws only, so 15 made against 10 made gives 0.6 and 0.4. If both
                        // are 0, the double division 0.0/0.0 yields NaN rather than throwing.
                        int totalFreeThrows = summary.Value.statistics.totals.competitors[0].statistics.free_throw_attempts_successful + summary.Value.statistics.totals.competitors[1].statistics.free_throw_attempts_successful;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.free_throw_attempts_successful + " / " + summary.Value.statistics.totals.competitors[0].statistics.free_throw_attempts_total,
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.free_throw_attempts_successful + " / " + summary.Value.statistics.totals.competitors[1].statistics.free_throw_attempts_total,
                            statName = jalraren.Resources.AppResources.SERBEST_ATIS,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.free_throw_attempts_successful) / Convert.ToDouble(totalFreeThrows),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.free_throw_attempts_successful) / Convert.ToDouble(totalFreeThrows)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // The item text shows made over attempted, for example "18 / 35", while
                        // the share compares made two-pointers only.
                        int totalTwoPointsAttempts = summary.Value.statistics.totals.competitors[0].statistics.two_point_attempts_successful + summary.Value.statistics.totals.competitors[1].statistics.two_point_attempts_successful;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.two_point_attempts_successful+ " / "+ summary.Value.statistics.totals.competitors[0].statistics.two_point_attempts_total,
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.two_point_attempts_successful+ " / "+ summary.Value.statistics.totals.competitors[1].statistics.two_point_attempts_total,
                            statName = jalraren.Resources.AppResources._2_SAYI,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.two_point_attempts_successful) / Convert.ToDouble(totalTwoPointsAttempts),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.two_point_attempts_successful) / Convert.ToDouble(totalTwoPointsAttempts)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // The total is a double here, so both divisions below are floating-point
                        // even though the away numerator is not converted. Both teams at zero
                        // still gives NaN.
                        double totalThreePointsAttempts = summary.Value.statistics.totals.competitors[0].statistics.three_point_attempts_successful + summary.Value.statistics.totals.competitors[1].statistics.three_point_attempts_successful;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.three_point_attempts_successful+ " / "+ summary.Value.statistics.totals.competitors[0].statistics.three_point_attempts_total,
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.three_point_attempts_successful+ " / " + summary.Value.statistics.totals.competitors[1].statistics.three_point_attempts_total,
                            statName = jalraren.Resources.AppResources._3_SAYI,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.three_point_attempts_successful) / totalThreePointsAttempts,
                            astatValue = summary.Value.statistics.totals.competitors[1].statistics.three_point_attempts_successful / totalThreePointsAttempts
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Total rebounds: with 40 and 35, the total is 75 and the shares are about
                        // 0.533 and 0.467. The item texts are the plain counts.
                        int totalReboundAttempts = summary.Value.statistics.totals.competitors[0].statistics.rebounds + summary.Value.statistics.totals.competitors[1].statistics.rebounds;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.rebounds+ "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.rebounds+ "",
                            statName = jalraren.Resources.AppResources.TOTAL_RIBAUND,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.rebounds) / Convert.ToDouble(totalReboundAttempts),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.rebounds) / Convert.ToDouble(totalReboundAttempts)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Defensive rebounds follow the same count-and-share pattern as total
                        // rebounds.
                        int totalDefensiveReboundAttempts = summary.Value.statistics.totals.competitors[0].statistics.defensive_rebounds + summary.Value.statistics.totals.competitors[1].statistics.defensive_rebounds;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.defensive_rebounds+ "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.defensive_rebounds+ "",
                            statName = jalraren.Resources.AppResources.SAVUNMA_RIBAUNDU,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.defensive_rebounds) / Convert.ToDouble(totalDefensiveReboundAttempts),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.defensive_rebounds) / Convert.ToDouble(totalDefensiveReboundAttempts)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Offensive rebounds follow the same pattern, so a game where neither side
                        // has one gives NaN shares.
                        int offensiveReboundAttempts = summary.Value.statistics.totals.competitors[0].statistics.offensive_rebounds + summary.Value.statistics.totals.competitors[1].statistics.offensive_rebounds;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.offensive_rebounds+ "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.offensive_rebounds+ "",
                            statName = jalraren.Resources.AppResources.HUCUM_RİBAUNDU,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.offensive_rebounds) / Convert.ToDouble(offensiveReboundAttempts),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.offensive_rebounds) / Convert.ToDouble(offensiveReboundAttempts)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Fouls follow the same pattern. A larger share here means more fouls, and
                        // no colour marks which side is ahead.
                        int foulsAttempts = summary.Value.statistics.totals.competitors[0].statistics.fouls + summary.Value.statistics.totals.competitors[1].statistics.fouls;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.fouls + "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.fouls + "",
                            statName = jalraren.Resources.AppResources.FAUL,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.fouls) / Convert.ToDouble(foulsAttempts),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.fouls) / Convert.ToDouble(foulsAttempts)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Turnovers use the same sum-and-divide steps as the rows above.
                        int turnovers = summary.Value.statistics.totals.competitors[0].statistics.turnovers + summary.Value.statistics.totals.competitors[1].statistics.turnovers;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.turnovers + "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.turnovers + "",
                            statName = jalraren.Resources.AppResources.TOP_KAYBI,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.turnovers) / Convert.ToDouble(turnovers),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.turnovers) / Convert.ToDouble(turnovers)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // Assists use the same sum-and-divide steps; 20 and 30 give 0.4 and 0.6.
                        int assists = summary.Value.statistics.totals.competitors[0].statistics.assists + summary.Value.statistics.totals.competitors[1].statistics.assists;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.assists + "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.assists + "",
                            statName = jalraren.Resources.AppResources.ASIST,
                            hstatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[0].statistics.assists) / Convert.ToDouble(assists),
                            astatValue = Convert.ToDouble(summary.Value.statistics.totals.competitors[1].statistics.assists) / Convert.ToDouble(assists)
                        });
                        hstatColor = "";
                        astatColor = "";
                        // The steals total is a double, so the integer steal counts divide as
                        // floating point without an explicit conversion.
                        double steals = summary.Value.statistics.totals.competitors[0].statistics.steals + summary.Value.statistics.totals.competitors[1].statistics.steals;
                        customStatistics.Add(new CustomStatisticModel()
                        {
                            hstatColor = hstatColor,
                            astatColor = astatColor,
                            hstatItem = summary.Value.statistics.totals.competitors[0].statistics.steals + "",
                            astatItem = summary.Value.statistics.totals.competitors[1].statistics.steals + "",
                            statName = jalraren.Resources.AppResources.TOP_CALMA,
                            hstatValue = summary.Value.statistics.totals.competitors[0].statistics.steals / steals,
                            astatValue = summary.Value.statistics.totals.competitors[1].statistics.steals / steals
                        });
                        // The list height is fixed at 52 units per row. The ten rows added above
                        // give 520.
                        lstTeamStatistic.HeightRequest = customStatistics.Count * 52;
                        lstTeamStatistic.ItemsSource = customStatistics;
                        // The team area is shown first and hidden again just below if the home
                        // team's player list is missing.
                        if (summary.Value.statistics.totals.competitors != null)
                        {
                            scTeam.IsVisible = true;
                            // Only the first competitor's player list is checked. When it is null,
                            // the page falls back to the same banner state as a missing statistics
                            // block.
                            if (summary.Value.statistics.totals.competitors[0].players == null)//kazaların key ile alınamadığı durumlar icin
                            {
                                lblSkorTablosu.IsVisible = true;
                                RemoveTabFrame(skorfrm);
                                skorerrorbanner.IsVisible = true;
                                skorerrorbanner.AdPlace = "BasketballMatchCenter";
                                scTeam.IsVisible = false;
                            }

                            // Player lists are rebuilt only when players exist and timerstate is
                            // not "run".
                            if (summary.Value.statistics.totals.competitors[0].players != null && timerstate != "run")
                            {
                                // Each team's block is found by adding the "sr:competitor:" prefix
                                // back to the stored number, so the order of the competitors array
                                // does not matter here.
                                var homeTeamPlayers = summary.Value.statistics.totals.competitors.Where(x => x.id == "sr:competitor:" + homeTeamId).ToList();
                                var awayTeamPlayers = summary.Value.statistics.totals.competitors.Where(x => x.id == "sr:competitor:" + awayTeamId).ToList();

                                customPlayerSModelh = new ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel>();
                                // Indexing [0] throws when no block matched the home id, and the
                                // catch then ends the update with the box score unchanged.
                                foreach (Player p in homeTeamPlayers[0].players)
                                {
                                    customPlayerSModelh.Add(new BasketballPlayerStatisticModel.CustomBPlayerModel()
                                    {
                                        PlayerId = p.id,
                                        PlayerName = p.name,
                                        Times = p.statistics.minutes.ToString(),
                                        Points = p.statistics.points.ToString(),
                                        Reb = p.statistics.total_rebounds.ToString(),
                                        Ass = p.statistics.assists.ToString(),
                                        Blok = p.statistics.blocks.ToString(),
                                        Topc = p.statistics.steals.ToString(),
                                        Topk = p.statistics.turnovers.ToString(),
                                        Foul = p.statistics.personal_fouls.ToString(),
                                        iSayi = p.statistics.field_goals_made + "/" + p.statistics.field_goals_attempted,
                                        uSayi = p.statistics.three_pointers_made + "/" + p.statistics.three_pointers_attempted,
                                        SerbestA = p.statistics.free_throws_made + "/" + p.statistics.free_throws_attempted
                                    });
                                }
                                customPlayerSModela = new ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel>();
                                // The away list is built the same way from the block whose id
                                // matched awayTeamId; both lists are rebuilt on every qualifying
                                // load.
                                foreach (Player p in awayTeamPlayers[0].players)
                                {
                                    customPlayerSModela.Add(new BasketballPlayerStatisticModel.CustomBPlayerModel()
                                    {
                                        PlayerId = p.id,
                                        PlayerName = p.name,
                                        Times = p.statistics.minutes.ToString(),
                                        Points = p.statistics.points.ToString(),
                                        Reb = p.statistics.total_rebounds.ToString(),
                                        Ass = p.statistics.assists.ToString(),
                                        Blok = p.statistics.blocks.ToString(),
                                        Topc = p.statistics.steals.ToString(),
                                        Topk = p.statistics.turnovers.ToString(),
                                        Foul = p.statistics.personal_fouls.ToString(),
                                        iSayi = p.statistics.field_goals_made + "/" + p.statistics.field_goals_attempted,
                                        uSayi = p.statistics.three_pointers_made + "/" + p.statistics.three_pointers_attempted,
                                        SerbestA = p.statistics.free_throws_made + "/" + p.statistics.free_throws_attempted
                                    });
                                }

                                // selectedTeam chooses which of the two fresh lists the box score
                                // shows, 1 for home and 2 for away. For any other value, the list
                                // keeps its old source.
                                if (selectedTeam == 1)
                                {
                                    // The source is set to null first so the list drops its old
                                    // rows before it gets the new collection.
                                    lstTeamStatic.ItemsSource = null;
                                    lstTeamStatic.ItemsSource = customPlayerSModelh;
                                }

                                if (selectedTeam == 2)
                                {

                                    lstTeamStatic.ItemsSource = null;
                                    lstTeamStatic.ItemsSource = customPlayerSModela;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without statistics, a match that is not live shows the ad banner instead
                        // of the statistics header and layout.
                        if (matchStatus != "live")
                        {
                            xadversite.IsVisible = true;
                            istatistikerrorbanner.AdPlace = "BasketballMatchCenter";
                            istatistikerrorbanner.IsVisible = true;
                            istatistikheader.IsVisible = false;
                            istatistiklyt.IsVisible = false;
                        }
                        else
                        {
                            // A live match gets the same banner state and also hides the
                            // statistics list itself.
                            lstTeamStatistic.IsVisible = false;
                            xadversite.IsVisible = true;
                            istatistikerrorbanner.AdPlace = "BasketballMatchCenter";
                            istatistikerrorbanner.IsVisible = true;
                            istatistikheader.IsVisible = false;
                            istatistiklyt.IsVisible = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures of any kind land here: network, JSON, a null part of the summary or an
                // index out of range. The banner replaces the statistics area only when the match
                // is not live, so a live page keeps its last good numbers.
                if (matchStatus != "live")
                {
                    xadversite.IsVisible = true;
                    istatistikerrorbanner.IsVisible = true;
                    istatistikheader.IsVisible = false;
                    istatistiklyt.IsVisible = false;
                }
                string message = e.Message;
            }
        }

        /// <summary>
        /// The live tracker line: the state and score of a fresh summary.
        /// </summary>
        async void ExecuteLmtDataCommand(string eventId)
        {
            await ExecuteEventSummaryCommand(eventId);
            // This line runs after the awaited reload, so it reads the labels that load just set.
            // The result looks like "3P 04:12  78 - 74 ", with a double space from the padded
            // score. If the reload failed, the catch returns normally and the older label text is
            // used.
            lblLmtText.Text = lblState.Text + " " + lblMainScore.Text;
        }

        /// <summary>
        /// The match poll: this page has no poll request and no poll view, so nothing is loaded.
        /// </summary>
        void ExecuteSurveyMatchCommand(string eventId)
        {
        }

        /// <summary>
        /// Only the event id is passed on, so the matchStatus argument has no effect on what this
        /// call does.
        /// </summary>
        void GetSurvey(string matchStatus, string eventId)
        {
            ExecuteSurveyMatchCommand(eventId);
        }

        /// <summary>
        /// The team statistics come with the event summary, so the statistics tab reloads it.
        /// </summary>
        System.Threading.Tasks.Task ExecuteStatisticsMatchCommand(string eventId)
        {
            // The returned task is the summary load itself, so a caller that awaits it waits for
            // the whole page refresh, not just the statistics.
            return ExecuteEventSummaryCommand(eventId);
        }

        /// <summary>
        /// The box score comes with the event summary as well.
        /// </summary>
        System.Threading.Tasks.Task ExecuteTeamStatisticsMatchCommand(string eventId)
        {
            // This is the same reload as the statistics tab, so both tabs always show figures from
            // one summary response.
            return ExecuteEventSummaryCommand(eventId);
        }

        System.Threading.Tasks.Task ExecuteNationEventSummaryCommand()
        {
            // This variant takes no parameter and uses the page's own eventId member, so it
            // reloads whatever match the page was opened for.
            return ExecuteEventSummaryCommand(eventId);
        }

        System.Threading.Tasks.Task ExecuteNationMatchStandingCommand()
        {
            // The standings load also uses the page's eventId member, but the request itself
            // depends on seasonId and groupIdt from an earlier summary.
            return ExecuteMatchStandingCommand(eventId);
        }

        /// <summary>
        /// The standings of the match's group (seasonId and groupIdt come from the summary), with
        /// the two teams of the match highlighted; without them the banner shows instead.
        /// </summary>
        async System.Threading.Tasks.Task ExecuteMatchStandingCommand(string eventId)
        {
            try
            {
                // The language code is taken the same way as in the summary request: the part of
                // the UI culture name before the first dash.
                string ln = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // Only seasonId goes into the request. A failed call, an empty body or a null
                // table leads to the catch, which shows the banner.
                var table = JsonConvert.DeserializeObject<RootBasketballPointTable>(await new HttpClient().GetStringAsync("https://api.sportsnews.example/api/BasketballV2/SeasonTable/" + ln + "?SeasonId=" + seasonId));
                // The first standings entry's groups are searched for groupIdt. When none matches,
                // for example while groupIdt is still "0", the first group is used. An empty
                // groups list throws at the index.
                var group = table.Value.standings[0].groups.FirstOrDefault(x => x.id == groupIdt) ?? table.Value.standings[0].groups[0];
                var rows = new ObservableCollection<SeasonTables.BasicSeasonDetailTableLast>();
                foreach (var row in group.standings)
                {
                    // Standing ids carry the full prefix, while the stored team ids do not, so the
                    // prefix is added back before comparing.
                    bool matchTeam = row.competitor.id == "sr:competitor:" + homeTeamId || row.competitor.id == "sr:competitor:" + awayTeamId;
                    // The row colour is chosen before the row is added, so rows.Count is the row's
                    // zero-based position: the first row gets "#d1d8e0", the second "#FFFFFF", and
                    // so on. The two match teams get "#fbc531" in place of that colour.
                    rows.Add(new SeasonTables.BasicSeasonDetailTableLast
                    {
                        id = row.competitor.id,
                        Flag = "https://images.example/images/Basketball/teams/" + row.competitor.id.Split(':')[2] + ".png",
                        ListNum = row.rank.ToString(),
                        Team = row.competitor.name,
                        Ended = row.played.ToString(),
                        Winned = row.win.ToString(),
                        Lossed = row.loss.ToString(),
                        Golaed = row.points_for.ToString(),
                        Eated = row.points_against.ToString(),
                        Points = row.points.ToString(),
                        IsVisible = true,
                        OutComeColor = "#f5f6fa",
                        itembgcolor = matchTeam ? "#fbc531" : (rows.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF")
                    });
                }
                // A new collection is built on every call, so reloading the standings replaces the
                // old rows instead of adding to them.
                lstStanding.ItemsSource = rows;
                lstStanding.IsVisible = true;
            }
            catch (Exception)
            {
                // Any failure hides the whole standings list and shows its banner in its place; no
                // partial table stays on screen.
                lstStanding.IsVisible = false;
                puanerrorbanner.AdPlace = "BasketballMatchCenter";
                puanerrorbanner.IsVisible = true;
            }
        }

        /// <summary>
        /// The comparison tab: the two teams' earlier meetings before this match, newest first, in
        /// one group of lstH2h (team ids from the summary).
        /// </summary>
        async void karsilastirmabtn_Clicked(object sender, EventArgs e)
        {
            try
            {
                string ln = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The match number is the part of eventId after its last colon, or the whole id if
                // it has none. The caption joins both team names. On failure the catch leaves
                // lstH2h with its previous items.
                lstH2h.ItemsSource = await NewCouruselViewTest.Meetings("https://api.sportsim.example/api/BasketballV2/SimulationQuery/" + ln + "?fTeam=" + homeTeamId + "&tTeam=" + awayTeamId + "&eventId=" + eventId.Split(':').Last(), homeTeamName + " - " + awayTeamName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The live refresh: the summary is reloaded every 15 seconds while timerstate stays
        /// "running", until time seconds have passed (stay: the seconds already spent).
        /// </summary>
        void RunTimer(double time, double stay, string eventId)
        {
            // The state is set before the timer is created, so a summary load that runs straight
            // after sees "running" and does not start a second timer.
            timerstate = "running";
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                // stay grows by 15 on each tick. With RunTimer(1800, 0, ...), ticks 1 to 120
                // reload the summary (stay 15 to 1800), and tick 121, at stay 1815, returns false
                // and stops the timer.
                stay += 15;
                // Returning false stops the timer for good. Any value of timerstate other than
                // "running" ends the refresh at the next tick.
                if (timerstate != "running" || stay > time)
                {
                    return false;
                }
                // The returned task is not awaited, so the tick returns true at once and each
                // reload finishes on its own, even if it takes longer than 15 seconds.
                ExecuteEventSummaryCommand(eventId);
                return true;
            });
        }

        /// <summary>
        /// Empties the forum list; every tab change starts it afresh.
        /// </summary>
        void ForumClear()
        {
            forumMessages.Clear();
        }
    }
}
