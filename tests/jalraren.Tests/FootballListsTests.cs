/*
 * Drives the app's match lists (live scores, favourites, the day's football and the betting
 * programme) on a simulated device and checks the screen text each action returns. The helpers
 * work on AppFixture's shared state. Row picks one match line out of the last screen text, and
 * TapIn taps an item inside that line. Minute asks the served data which minute the server shows
 * right now, and Later shifts the server clock while one device action runs. Every test begins
 * with app.Start, so only the order of steps inside a test matters. Tests in the "app" xUnit
 * collection never run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalraren.Api;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>Live scores, favourites, a day's football and the bulletin with its live push.</summary>
    [Collection("app")]
    public class FootballListsTests
    {
        /// <summary>
        /// Injected fixture that gives the tests the device, the served data, the accounts store,
        /// the API host and the server clock.
        /// </summary>
        readonly AppFixture app;

        public FootballListsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>The list row of the match between the two teams on the last screen.</summary>
        string Row(string home, string away)
        {
            // Splits the last screen dump into lines and takes the first line that holds "row:",
            // the home name followed by " |", and the away name. A row reads like "tap: FT | image
            // | H | 0 | - | 1 | A". When no line matches it returns "", so NotEqual("", Row(...))
            // means the match is listed.
            return app.Device.Text.Split('\n').FirstOrDefault(l => l.Contains("row:") && l.Contains(home + " |") && l.Contains(away)) ?? "";
        }

        /// <summary>Taps the row's own item that shows the text (its star, its betting icon) or, by default, its time.</summary>
        string TapIn(string home, string away, string text = "tap: ")
        {
            // With the default "tap: " this hits the row's leading time item. When Row finds
            // nothing, app.TapIn gets an empty row.
            return app.TapIn(Row(home, away), text);
        }

        /// <summary>The minute the list shows for a live fixture at the server's clock.</summary>
        string Minute(int fixture)
        {
            // Looks the fixture up by id and asks for its state at the current server clock. Tests
            // therefore compare against whatever minute the server would compute, not a fixed
            // value.
            return app.Data.State(app.Data.Fixture(fixture)).Minute;
        }

        /// <summary>Lets the server's match clock run <paramref name="minutes"/> ahead while the action runs.</summary>
        string Later(int minutes, string action)
        {
            // app.Clock installs the clock function, and disposing it at the end of the using
            // block puts the previous clock back, even if the action throws. DateTime.Now is read
            // on each call, so the offset holds for the whole action. For example, Later(3, "wait
            // 16") waits 16 s on the device while the server reports times 3 minutes later.
            using (app.Clock(() => DateTime.Now.AddMinutes(minutes)))
            {
                return app.Device.Do(action);
            }
        }

        [Fact]
        public void LiveScoresListBothSportsByLeagueRefreshFilterAndOpenMatchesAndLeagues()
        {
            app.Start();
            var live = app.Tap("Live scores");
            Assert.Contains("(LiveScoresPage)", live);
            Assert.Contains("| UEFA Champions League", live);
            // The live row's time item shows the same minute the server computes for fixture
            // 41000037.
            Assert.Contains("tap: " + Minute(41000037) + " |", Row("Galatasaray", "Ajax"));
            // A fixture that has not started yet is left out of the live list.
            Assert.DoesNotContain("Sivasspor", live);

            // The 15 s refresh shows the minute moved on.
            var before = Row("Galatasaray", "Ajax");
            // Sixteen seconds is one second past the refresh period. With the server 3 minutes
            // ahead, the refreshed row has to differ from the one captured before.
            Later(3, "wait 16");
            Assert.NotEqual(before, Row("Galatasaray", "Ajax"));

            // Find returns the identifier of the "(Match name)" field, and "type <id> text" enters
            // the filter. The lower-case "aja" still matches the capitalised team.
            var filtered = app.Device.Do("type " + app.Device.Find("(Match name)") + " aja");
            Assert.Contains("Ajax", filtered);
            Assert.DoesNotContain("Bayern Munich", filtered);
            // Tapping a team opens its match page, and back returns to the filtered list.
            Assert.Contains("(NewCouruselViewTest)", app.Tap("Ajax"));
            app.Device.Do("back");
            Assert.Contains("(LeaguesPage)", app.Tap("UEFA Champions League"));
            app.Device.Do("back");

            // The basketball icon switches the same page to basketball leagues.
            var basketball = app.Tap("basketballnewicon.png");
            Assert.Contains("| Basketball Super League", basketball);
            Assert.Contains(" | Anadolu Efes | ", basketball);
            Assert.Contains("(NewBasketballCouruselView)", app.Tap("Anadolu Efes"));
            app.Device.Do("back");
            Assert.Contains("(NewBasketballLeagues)", app.Tap("Basketball Super League"));
        }

        [Fact]
        public void StarredMatchesOfYesterdayTodayAndLiveBothSportsAreListedOnceAmongTheFavourites()
        {
            app.Start();
            // Wales - Switzerland, yesterday, was starred before it started.
            var accounts = app.Accounts;
            // Seeds the server's favourites for this device's id with one event before the list
            // loads. The write is done under accounts.Lock, as the final check does for its read.
            lock (accounts.Lock)
            {
                accounts.Favorites[Plugin.DeviceInfo.CrossDeviceInfo.Current.Id] = new List<JObject> { new JObject { ["EventId"] = "41000035" } };
            }
            app.Tap("Live scores");
            // Starring reports the push tags the device registered: "default", then the newly
            // starred id, then the seeded one.
            Assert.Contains("device: push tags: default,41000037,41000035", TapIn("Galatasaray", "Ajax", "tap: image star.png"));
            Assert.Contains("| My favourites", app.Device.Text);
            app.Tap("basketballnewicon.png");
            // The trailing comma shows that more tags follow the basketball id.
            Assert.Contains("device: push tags: default,41000068,", TapIn("Anadolu Efes", "Galatasaray", "tap: image star.png"));

            var favourites = app.Tap("] Favourites");
            Assert.Contains("(FavMatches)", favourites);
            // Exactly three rows: the seeded finished match, the starred live football match and
            // the basketball match. The live match, which is both starred and live, is listed only
            // once.
            Assert.Equal(3, favourites.Split('\n').Count(l => l.Contains("row:")));
            Assert.Contains("tap: FT |", Row("Wales", "Switzerland"));
            Assert.Contains("tap: " + Minute(41000037) + " |", Row("Galatasaray", "Ajax"));
            Assert.NotEqual("", Row("Anadolu Efes", "Galatasaray"));

            // The filled star marks a starred row, and tapping it unstars the match.
            var unstarred = TapIn("Galatasaray", "Ajax", "tap: image starfilled.png");
            Assert.Contains("device: push tags: default,", unstarred);
            // Only the text from the push-tag report onward is searched, so the id is looked for
            // in the tags sent after unstarring.
            Assert.DoesNotContain("41000037", unstarred.Substring(unstarred.IndexOf("device: push tags")));
            lock (accounts.Lock)
            {
                // Sorting the ids keeps the comparison independent of the order the server stored
                // them in.
                Assert.Equal(new[] { "41000035", "41000068" }, accounts.Favorites[Plugin.DeviceInfo.CrossDeviceInfo.Current.Id].Select(f => (string)f["EventId"]).OrderBy(x => x));
            }
        }

        [Fact]
        public void FootballOfADayChangesDayByArrowsAndCalendarAndOpensMatchesAndLeagues()
        {
            app.Start();
            // The day list opens on today, and its date item uses the dd.MM.yyyy format.
            var today = app.Tap("soccerdailypage.jpg");
            Assert.Contains("(MatchResultGroupedPage)", today);
            Assert.Contains("tap: " + DateTime.Today.ToString("dd.MM.yyyy"), today);
            Assert.Contains("tap: " + Minute(41000037) + " |", Row("Galatasaray", "Ajax"));
            // A match that has not started shows " v " between the teams instead of a score.
            Assert.Contains(" | v | ", Row("Galatasaray", "Sivasspor"));
            Assert.Contains("device: push tags: default,41000046", TapIn("Galatasaray", "Sivasspor", "tap: image star.png"));

            // The left arrow moves the list back one day.
            var yesterday = app.Tap("new_leftarrow.png");
            Assert.Contains("tap: " + DateTime.Today.AddDays(-1).ToString("dd.MM.yyyy"), yesterday);
            Assert.Contains("tap: FT | image  | Sivasspor | 0 | - | 1 | Basaksehir", yesterday);

            var day = DateTime.Today.AddDays(-2);
            // PickDate is given the date now shown and the date to pick.
            var picked = app.PickDate(DateTime.Today.AddDays(-1), day);
            Assert.Contains("tap: " + day.ToString("dd.MM.yyyy"), picked);
            Assert.Contains("Besiktas | 1 | - | 1 | Fenerbahce", picked);
            // The team from yesterday's list is gone, so picking a date replaced the list rather
            // than adding to it.
            Assert.DoesNotContain("Sivasspor", picked);

            // The filter works on the picked day's list as well.
            var filtered = app.Device.Do("type " + app.Device.Find("(Match name)") + " arsenal");
            Assert.Contains("Arsenal", filtered);
            Assert.DoesNotContain("Besiktas", filtered);
            Assert.Contains("(NewCouruselViewTest)", app.Tap("Arsenal"));
            app.Device.Do("back");
            Assert.Contains("(LeaguesPage)", app.Tap("Super Lig"));
        }

        [Fact]
        public void BulletinKeepsADatePerSportAndItsLiveViewFollowsTheHubWhileOpen()
        {
            app.Start();
            // The API host's LiveHub is resolved from its service container, and its Connections
            // count is read before and after the tab changes.
            var hub = app.Api.Services.GetRequiredService<LiveHub>();
            Assert.Contains("(NewMatchListPage)", app.Tap("Betting programme"));
            Assert.NotEqual("", Row("Galatasaray", "Sivasspor"));

            int connected = hub.Connections;
            var live = app.Tap("Canlı");
            // Opening the Canlı tab adds exactly two hub connections.
            Assert.Equal(connected + 2, hub.Connections);
            Assert.DoesNotContain("Sivasspor", live);
            // A push, well before the 15 s refresh, shows the minute moved on.
            var before = Row("Galatasaray", "Ajax");
            // Six seconds is well under the 15 s refresh, so only a hub push can change the row
            // while the server clock runs 4 minutes ahead.
            Later(4, "wait 6");
            Assert.NotEqual(before, Row("Galatasaray", "Ajax"));

            TapIn("Galatasaray", "Ajax", "tap: image star.png");
            // Filtering on "bayern" hides the starred row, and filtering on "a" brings it back.
            Assert.DoesNotContain("Galatasaray", app.Device.Do("type " + app.Device.Find("(Match name)") + " bayern"));
            Assert.Contains("| Galatasaray | Ajax |", app.Device.Do("type " + app.Device.Find("(Match name)") + " a"));
            Assert.Contains("| Anadolu Efes | Galatasaray |", app.Tap("basketballnewicon.png"));

            var favourites = app.Tap("Favori");
            // Leaving the live tab closes both of its connections, so the count is back to its
            // earlier value.
            Assert.Equal(connected, hub.Connections);
            Assert.Contains("| Galatasaray | Ajax |", favourites);

            // The basketball socket took the basketball part of the pushes, not the football.
            var basketball = app.Tap("Basketbol");
            Assert.Contains("| Basketball Super League", basketball);
            Assert.DoesNotContain("Ajax", basketball);
            // The right arrow on the basketball tab moves to tomorrow. The football tab still
            // shows today afterwards, so each sport keeps its own date.
            var tomorrow = app.Tap("new_rightarrow.png");
            Assert.Contains("tap: " + DateTime.Today.AddDays(1).ToString("dd.MM.yyyy"), tomorrow);
            Assert.Contains("| Turk Telekom | Anadolu Efes |", tomorrow);
            Assert.Contains("tap: " + DateTime.Today.ToString("dd.MM.yyyy"), app.Tap("Futbol"));

            // A live match starred on the football tab is starred on the live tab too, so a tap there does not add it twice.
            app.Start();
            app.Tap("Betting programme");
            TapIn("Galatasaray", "Ajax", "tap: image star.png");
            var starred = app.Tap("Canlı").Split('\n').Where(l => l.Contains("| Galatasaray | Ajax |")).ToList();
            // Two matching rows are expected, presumably the favourites group and the league
            // group, and both carry the filled star.
            Assert.Equal(2, starred.Count);
            Assert.All(starred, l => Assert.Contains("image starfilled.png", l));
        }

        [Fact]
        public void ADayWithoutFootballShowsTheNoMatchMessage()
        {
            app.Start();
            app.Tap("soccerdailypage.jpg");
            // Four right-arrow taps move the list four days ahead, to a day the served data has no
            // football for.
            for (int i = 0; i < 4; i++)
            {
                app.Tap("new_rightarrow.png");
            }
            var empty = app.Device.Text;
            Assert.Contains("tap: " + DateTime.Today.AddDays(4).ToString("dd.MM.yyyy"), empty);
            Assert.Contains("No matches found.", empty);
            // Not a single match row is drawn beside the message.
            Assert.DoesNotContain("row:", empty);
        }
    }
}
