/*
 * Drives the app through the shared AppFixture to check the basketball screens: the day's match
 * list, the match centre, the league centre, a team page and the standings list. Each test starts
 * the app on fresh app data. It reaches a screen either by tapping text shown on the device or by
 * a "push" command that names a page and its ids. It then compares the returned screen text with
 * lines built from the server's data. Where a score depends on time, At freezes the server's match
 * clock for a using scope, so the state read from Data.State is what the app was given. Requests
 * counts the app's outgoing HTTP requests while an action runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using jalraren.Api;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>Basketball, a day's matches, the match centre, the league centre, the team page and the standings list.</summary>
    [Collection("app")]
    public class BasketballTests
    {
        /// <summary>
        /// Every class in the "app" collection gets the same instance, so the server and device
        /// carry over from one test to the next.
        /// </summary>
        readonly AppFixture app;

        public BasketballTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Resolved from the running server's services on each read, so the tests see the same
        /// DataSet the endpoints answer from.
        /// </summary>
        DataSet Data => app.Data;

        /// <summary>Stops the server's match clock <paramref name="minutes"/> after the fixture's kick-off; Dispose lets it run again.</summary>
        IDisposable At(int fixture, int minutes)
        {
            // moment is computed once, so the clock gives the same instant on every read until
            // Dispose puts back the clock that was set before; for example, At(41000068, 30) holds
            // that fixture 30 minutes past its kick-off.
            var moment = Data.KickOff(Data.Fixture(fixture)).AddMinutes(minutes);
            return app.Clock(() => moment);
        }

        [Fact]
        public void DayListShowsLiveScoresFiltersChangesTheDayStarsAndOpensMatchAndLeague()
        {
            // The clock is frozen before Start, so the list loads the same live state that
            // Data.State reports below.
            using var clock = At(41000068, 30);
            app.Start();
            var day = app.Tap("basketballdailypage.jpg");
            Assert.Contains("(BasketballResultPage)", day);
            Assert.Contains("| EuroCup", day);
            // A live match shows its quarter, clock and score, not "postponed", and no star.
            var s = Data.State(Data.Fixture(41000068));
            // Built from the server's state rather than fixed numbers, because the minute and
            // score follow the frozen clock.
            Assert.Contains($"tap: {s.Minute} | image  | Anadolu Efes | {s.Home} | - | {s.Away} | Galatasaray | [", day);
            // Only the row of this live match is checked for a star.
            Assert.DoesNotContain("star", day.Split('\n').First(l => l.Contains("| Anadolu Efes | ")));

            // Typing "efes" into the Match name field leaves only matching rows, so other teams
            // and the EuroCup header drop out.
            var filtered = app.Device.Do("type " + app.Device.Find("(Match name)") + " efes");
            Assert.DoesNotContain("Karsiyaka", filtered);
            Assert.DoesNotContain("EuroCup", filtered);
            // A type command with no text follows, so the later steps do not run against the
            // filtered list.
            app.Device.Do("type " + app.Device.Find("(Match name)"));

            // Another day from the date popup, then the arrow back to today.
            var today = DateTime.Now.Date;
            // On the 15th this picks the 14th; on the 1st it picks the 2nd, so the picked day
            // never needs the popup's previous-month arrow.
            var other = today.Day > 1 ? today.AddDays(-1) : today.AddDays(1);
            var picked = app.PickDate(today, other);
            // First throws when the data has no basketball match on the picked day, so the test
            // relies on one being seeded there.
            var match = Data.Fixtures.First(f => f.Sport == "basketball" && Data.KickOff(f).Date == other);
            Assert.Contains(other.ToString("dd.MM.yyyy"), picked);
            Assert.Contains("| " + Data.Team(match.Home).Name["en"] + " | ", picked);
            // Which arrow leads back depends on the direction taken: the right arrow after
            // yesterday, the left after tomorrow.
            Assert.Contains(today.ToString("dd.MM.yyyy"), app.Tap(other < today ? "new_rightarrow.png" : "new_leftarrow.png"));

            var starred = app.TapIn("| Turk Telekom | v | Fenerbahce Beko", "tap: image star.png");
            Assert.Contains("| My favourites", starred);
            // Favourites are held per device id; after one star the list holds exactly this
            // match's EventId.
            var favourites = app.Accounts.Favorites[Plugin.DeviceInfo.CrossDeviceInfo.Current.Id];
            Assert.Equal("41000071", (string)favourites.Single()["EventId"]);
            // Tapping the now filled star removes the match, the section goes, and the list read
            // above is left empty.
            Assert.DoesNotContain("My favourites", app.TapIn("| Turk Telekom | v | Fenerbahce Beko", "tap: image starfilled.png"));
            Assert.Empty(favourites);

            // The match row opens the match centre; after "back", the league row opens the league
            // centre.
            Assert.Contains("(NewBasketballCouruselView)", app.TapIn("| Anadolu Efes | "));
            app.Device.Do("back");
            Assert.Contains("(NewBasketballLeagues)", app.TapIn("| Basketball Super League"));
        }

        [Fact]
        public async Task MatchCentreShowsPeriodsDetailsStatisticsBoxScoreStandingsAndForum()
        {
            using var clock = At(41000068, 30);
            app.Start();
            // Opens the match centre directly with the fixture id and a second id, without passing
            // through the list.
            var centre = app.Device.Do("push BasketballMatchDetail 41000068 5865");
            var s = Data.State(Data.Fixture(41000068));
            // Only the part of s.Minute after its first space is expected next to the "2P" label.
            Assert.Contains($"tap: 2P {s.Minute.Split(' ')[1]} | {s.Home} - {s.Away}", centre);
            // The home row lists the first entry of each of the first two quarters.
            Assert.Contains($"row: Anadolu Efes | {s.Quarters[0][0]} | {s.Quarters[1][0]}", centre);
            Assert.Contains("| Sinan Erdem Arena", centre);

            // Reads the expected figures from the server's EventSummary endpoint for the same
            // event, so the test follows whatever the server returns; sides[0] and sides[1] are
            // the two competitors.
            var sides = JObject.Parse(await new HttpClient().GetStringAsync(app.Api.Urls.First() + "/api/BasketballV2/EventSummary/en?EventId=41000068"))
                .SelectToken("Value.statistics.totals.competitors");
            var stats = app.Tap("\"İstatistik\"");
            Assert.Contains($"row: {sides[0]["statistics"]["turnovers"]} | Turnovers | {sides[1]["statistics"]["turnovers"]}", stats);
            var player = sides[1]["players"][0];
            app.Tap("\"Skor\"");
            // The box score is switched to the second team, and its first player's row must show
            // his minutes and points.
            Assert.Contains($"row: {player["name"]} | {player["statistics"]["minutes"]} | {player["statistics"]["points"]} |", app.Tap("\"Galatasaray\""));
            Assert.Contains("| Turk Telekom | 25 | 20 | 5 | 2100 | 2150 | 45", app.Tap("\"Puan\""));
            Assert.Contains("| Galatasaray | 83 | - | 89 | Anadolu Efes", app.Tap("\"Karşılaştırma\""));
            // The Betting tap opens a web view whose address carries this event id and the
            // BASKETBALL type.
            Assert.Contains("web https://sportsfeed.example/Iddaa/IddaaPage.aspx?MatchCode=sr:sport_event:41000068&Type=BASKETBALL", app.Tap("tap: Betting"));

            // The forum tab a second time does not crash, and every tab stays in the strip.
            app.Tap("\"Forum\"");
            // Forum is opened, left for Detay and then opened again, which is the step that must
            // not fail.
            app.Tap("\"Detay\"");
            var forum = app.Tap("\"Forum\"");
            Assert.DoesNotContain("unhandled exception", forum);
            // After the second visit, every one of the six tab buttons is still shown.
            foreach (var tab in new[] { "Detay", "İstatistik", "Skor", "Puan", "Karşılaştırma", "Forum" })
            {
                Assert.Contains($"button \"{tab}\"", forum);
            }
        }

        [Fact]
        public void LiveMatchCentreRefreshesOnOneTimerHoweverOftenItReloads()
        {
            using var clock = At(41000069, 30);
            app.Start();
            // Each tab tapped below reloads the summary, and each reload could start its own
            // refresh timer.
            app.Device.Do("push BasketballMatchDetail 41000069 5246");
            // Each tab reloads the summary.
            app.Tap("\"İstatistik\"");
            app.Tap("\"Skor\"");
            app.Tap("\"Detay\"");
            // Moving the frozen clock four minutes on changes the server's state, so a refresh
            // shows up on screen.
            using var later = At(41000069, 34);
            // Only requests for this event that are sent during the wait are counted; exactly one
            // means the earlier reloads did not add timers.
            int reloads = Requests("EventId=sr:sport_event:41000069", () => app.Device.Do("wait 16"));
            var s = Data.State(Data.Fixture(41000069));
            Assert.Equal(1, reloads);
            // The screen shows the score for the later minute, so that single request updated it.
            Assert.Contains($"| {s.Home} - {s.Away}", app.Device.Text);
        }

        [Fact]
        public void LeagueCentreShowsStandingsRoundsLeadersAndPredictions()
        {
            app.Start();
            // Opens the league centre by league id, flag image address and short name.
            var centre = app.Device.Do("push BasketballStanding 91000 https://flags.example/main_flags/154.png BSL");
            Assert.Contains("tap: 1 | image https://images.sportsnews.example/images/Basketball/Teams/6006.png | Turk Telekom | 25 | 20 | 5 | 2100 | 2150 | 45", centre);
            Assert.Contains("| Turk Telekom | Anadolu Efes | FT1: %60 | FT2: %40", centre);
            Assert.Contains("| 27. Week", centre);
            // The schedule, in the UI's language, goes round by round; after the season is loaded again the arrows still work.
            Assert.Contains("28.Week", centre);
            Assert.Contains("| Karsiyaka | - | Galatasaray", centre);
            app.Tap("◀");
            // Two taps on the back arrow from round 28 reach round 26.
            Assert.Contains("26.Week", app.Tap("◀"));
            // The earlier season has its own table; the current one brings its table and rounds back.
            Assert.Contains("| Anadolu Efes | 30 | 24 | 6 | 2550 | 2280 | 54", app.Device.Do("pick " + app.Number("picker \"Period\"") + " 1"));
            Assert.Contains("28.Week", app.Device.Do("pick " + app.Number("picker \"Period\"") + " 0"));
            Assert.Contains("| Turk Telekom | 25 | 20 | 5 | 2100 | 2150 | 45", app.Device.Text);
            // After the reload, one tap back reaches round 27, so round navigation starts again
            // from the current round.
            Assert.Contains("27.Week", app.Tap("◀"));
            Assert.Contains("| Darussafaka | 12 | 10 | 2 | 984 | 924 | 22", app.Tap("\"Home\""));
            // Tapping a name in the leaders list opens the player page.
            Assert.Contains("(PlayerCaouruselPage)", app.TapIn("| Hakan Polat |"));
        }

        [Fact]
        public void TeamPageShowsSummaryResultsFixturesSquadAndStandings()
        {
            app.Start();
            var team = app.Device.Do("push BasketballTeamDetail 6002 Fenerbahce 91000 0");
            Assert.Contains("Sarunas Jasikevicius", team);
            Assert.Contains("Ulker Sports Arena", team);
            Assert.Contains("| Fenerbahce Beko | 103 | - | 85 | Anadolu Efes | G", team);
            Assert.Contains("| Fenerbahce Beko | - | Darussafaka", team);
            // The expected squad row comes from the data: the player of team 6002 with the lowest
            // shirt number.
            var p = Data.Players.Where(x => x.TeamId == 6002).OrderBy(x => x.Shirt).First();
            Assert.Contains($"row: {p.Name} | {p.Nationality} | {p.Born} | {p.Height} | {p.Weight}", app.Tap("\"Squad\""));
            Assert.Contains("| Fenerbahce Beko | 25 | 14 | 11 | 1950 | 2075 | 39", app.Tap("\"Standings\""));
        }

        [Fact]
        public void StandingsListOpensALeagueTableByGroupHomeAndAwayAndATeam()
        {
            app.Start();
            var list = app.Tap("basketballmainlist.jpg");
            Assert.Contains("(BasketballLeagues)", list);
            Assert.Contains("| Basketball Super League", list);
            // The list holds only basketball leagues.
            Assert.DoesNotContain("Premier League", list);
            var table = app.TapIn("| EuroCup");
            Assert.Contains("| Anadolu Efes | 4 | 3 | 1 | 330 | 310 | 7", table);
            // Picker entry 1 switches to the next group of the same competition.
            Assert.Contains("| Darussafaka | 4 | 3 | 1 | 340 | 300 | 7", app.Device.Do("pick " + app.Number("picker") + " 1"));
            Assert.Contains("| Darussafaka | 2 | 2 | 0 | 170 | 150 | 4", app.Tap("\"Home\""));
            // The Home and Away filters give the same team different records.
            Assert.Contains("| Darussafaka | 2 | 1 | 1 | 170 | 150 | 3", app.Tap("\"Away\""));
            Assert.Contains("(BasketballTeamDetails)", app.TapIn("| Darussafaka |"));
        }

        [Fact]
        public void MatchNotStartedShowsItsKickOffAndNoStatisticsOrBoxScore()
        {
            app.Start();
            var centre = app.Device.Do("push BasketballMatchDetail 41000073 3675");
            // A match that has not started shows its kick-off time instead of a clock and score.
            Assert.Contains("tap: Not started | 19:00", centre);
            // There is no box score tab before kick-off.
            Assert.DoesNotContain("button \"Skor\"", centre);
            Assert.Contains("Statistics are not available.", app.Tap("\"İstatistik\""));
        }

        [Fact]
        public void DayWithoutMatchesAndUnknownSeasonShowThePagesMessages()
        {
            app.Start();
            app.Tap("basketballdailypage.jpg");
            app.Tap("new_rightarrow.png");
            app.Tap("new_rightarrow.png");
            // Three days on from today there are no seeded matches.
            Assert.Contains("No matches found.", app.Tap("new_rightarrow.png"));
            // A league id the data does not know gets the pages' fallback messages.
            var centre = app.Device.Do("push BasketballStanding 12345 https://flags.example/main_flags/1.png Nowhere");
            Assert.Contains("Fixtures are not available.", centre);
            Assert.Contains("No prediction is available for this match.", centre);
        }

        /// <summary>Counts the app's requests holding <paramref name="part"/> in their path and query while the action runs.</summary>
        static int Requests(string part, Action action)
        {
            // Incremented with Interlocked because diagnostic events can come from other threads.
            int count = 0;
            var subscriptions = new List<IDisposable>();
            // AllListeners reports each DiagnosticListener, both existing and new ones; only the
            // one HttpClient's handler writes to is subscribed.
            subscriptions.Add(DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    subscriptions.Add(listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                    {
                        // The request-start event carries a payload with a Request property, read
                        // by reflection, and only requests whose path and query contain part are
                        // counted.
                        if (e.Key.EndsWith("Out.Start") && e.Value.GetType().GetProperty("Request").GetValue(e.Value) is HttpRequestMessage r && r.RequestUri.PathAndQuery.Contains(part))
                        {
                            Interlocked.Increment(ref count);
                        }
                    })));
                }
            })));
            try
            {
                action();
            }
            finally
            {
                // Disposing in finally ends both subscriptions even when the action throws, so
                // requests made afterwards are not counted.
                subscriptions.ForEach(x => x.Dispose());
            }
            return count;
        }

        /// <summary>
        /// Wraps a lambda as an IObserver; completion and errors are ignored.
        /// </summary>
        class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;

            public Observer(Action<T> next)
            {
                this.next = next;
            }

            public void OnNext(T value) => next(value);

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
