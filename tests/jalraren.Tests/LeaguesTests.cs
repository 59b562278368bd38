/*
 * Exercises the league pages on the simulated device and matches the screen text they return: the
 * league centre opened by a push link, the tournament centre reached two ways, and the football
 * standings list. Pick finds a picker in the current text by its item list and picks one entry by
 * index. The test then checks what the page reloaded because of that pick. Each test starts from
 * app.Start and runs its taps in order.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>The league centre, the Euro 2020 centre and the football standings list.</summary>
    [Collection("app")]
    public class LeaguesTests
    {
        /// <summary>
        /// Injected fixture whose device, start and tap calls the tests use.
        /// </summary>
        readonly AppFixture app;

        public LeaguesTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>Picks entry <paramref name="index"/> of the picker whose items start with <paramref name="items"/>.</summary>
        string Pick(string items, int index)
        {
            // The pattern captures the bracketed numeric id, then requires "picker", a quoted
            // title and "[" with an optional ">" that marks the selected entry, then the escaped
            // item prefix. For example, with the items "X, Y", the text [7] picker "S" [>X, Y]
            // gives id "7", so the command sent is "pick 7 <index>".
            var picker = Regex.Match(app.Device.Text, @"\[(\d+)\] picker ""[^""]*"" \[>?" + Regex.Escape(items));
            // On a miss the failure message carries the whole screen, so the picker texts can be
            // compared by eye.
            Assert.True(picker.Success, $"no picker of \"{items}\" on:\n{app.Device.Text}");
            return app.Device.Do("pick " + picker.Groups[1].Value + " " + index);
        }

        [Fact]
        public void LeagueCentreShowsStandingsFixturesLeadersAndPredictionsAndReloadsOnASeason()
        {
            app.Start();
            // The push passes a season id, a flag image link and a name, and opens the league
            // centre.
            var page = app.Device.Do("push SoccerStanding 79300 https://flags.example/main_flags/393.png Champions");
            Assert.Contains("(LeaguesPage)", page);
            // The row adds up as standings: 3 wins and 1 draw in 4 games, 10 goals for and 1
            // against giving 9, and 3·3+1 = 10 points.
            Assert.Contains("| Bayern Munich | 4 | 3 | 1 | 0 | 10 | 1 | 9 | 10", page);
            Assert.Contains("row: Round of 16", page);
            // Index 1 of the group picker switches the table to the second group.
            Assert.Contains("Paris Saint-Germain | 3 | 2 | 0 | 1", Pick("UEFA Champions League 2023/2024, Group A", 1));
            // The Home tab shows the table built from home games only.
            Assert.Contains("tap: 1 | image https://images.example/images/Soccer/teams/2687.png | Juventus | 2 | 1 | 1 | 0", app.Tap("Home"));

            page = app.Tap("Fixtures");
            Assert.Contains("5.Week", page);
            // The "<" item steps the fixtures back one week, from week 5 to week 4.
            page = app.Tap("tap: <");
            Assert.Contains("4.Week", page);
            Assert.Contains("Ajax | 3 | - | 0 | Liverpool", page);
            Assert.Contains("(NewCouruselViewTest)", app.Tap("Ajax"));
            app.Device.Do("back");

            Assert.Contains("tap: 1 | image https://images.example/images/Soccer/Players/image_100154.png | Declan Gallagher | 19", app.Tap("Top scorers"));
            Assert.Contains("(PlayerCaouruselPage)", app.Tap("Declan Gallagher"));
            app.Device.Do("back");
            page = app.Tap("Match prediction");
            Assert.Contains("# image leaguesbg.png | 5. Week", page);
            Assert.Contains("Real Madrid | Paris Saint-Germain | FT1: %29", page);
            Assert.Contains("(NewCouruselViewTest)", app.Tap("Real Madrid"));
            app.Device.Do("back");

            // Another season reloads every tab, the standings again at the first group; the current one comes back.
            app.Tap("Standings");
            // The closing "]" in the items makes the pattern match only the season picker with
            // exactly these two seasons. Index 1 is the older season.
            page = Pick("UEFA Champions League 2023/2024, UEFA Champions League 2022/2023]", 1);
            // The marks ">" and "<" show that the group picker went back to the new season's first
            // group.
            Assert.Contains("[>UEFA Champions League 2022/2023, Group A<", page);
            // The older season's totals check out the same way: 5·3+1 = 16 points and 18−2 = 16.
            Assert.Contains("| Bayern Munich | 6 | 5 | 1 | 0 | 18 | 2 | 16 | 16", page);
            Assert.Contains("| Bayern Munich | 3 | - | 0 | Paris Saint-Germain", app.Tap("Fixtures"));
            app.Tap("Standings");
            // The selected season now carries the "> <" marks, and index 0 brings the current
            // season back with its first table.
            page = Pick("UEFA Champions League 2023/2024, >UEFA Champions League 2022/2023<]", 0);
            Assert.Contains("| Bayern Munich | 4 | 3 | 1 | 0 | 10 | 1 | 9 | 10", page);
        }

        [Fact]
        public void EuroCentreFromASlideOpensOnItsNewsAndTheCloseButtonLeavesIt()
        {
            app.Start();
            // A third argument of "true" opens the tournament centre instead of the league centre.
            var page = app.Device.Do("push SoccerStanding 58428 true");
            Assert.Contains("(Euro2020Page)", page);
            Assert.Contains("Euro 2020: Wales and Switzerland share the points", page);
            Assert.Contains("(NewsPage)", app.Tap("Euro 2020: Wales and Switzerland"));
            app.Device.Do("back");
            // One draw in one game at 4–4 gives 0 difference and 1 point.
            Assert.Contains("| Turkey | 1 | 0 | 1 | 0 | 4 | 4 | 0 | 1", app.Tap("Standings"));
            // Close leaves the centre for the home page.
            Assert.Contains("(NewItemsPage)", app.Tap("Close"));
        }

        [Fact]
        public void EuroCentreFromTheDayListKeepsThePickedGroupAndOnlyTheCloseButtonLeavesIt()
        {
            app.Start();
            app.Tap("Live scores");
            app.Tap("Football");
            var page = app.Tap("Euro 2020");
            // Reached from the day list, the centre opens as a different page type than when
            // pushed.
            Assert.Contains("(Euro2020LeftPage)", page);
            page = Pick("Euro 2020, Group A", 1);
            Assert.Contains("[Euro 2020, Group A, >Euro 2020, Group D<]", page);
            Assert.Contains("| Croatia |", page);
            page = app.Tap("Fixtures");
            Assert.Contains("2.Week", page);
            // No score appears between the teams in this fixture line.
            Assert.Contains("Czech Republic | - | England", page);
            // The page takes the back press for itself; its close button leaves it.
            Assert.Contains("(Euro2020LeftPage)", app.Device.Do("back"));
            page = app.Tap("Close");
            Assert.DoesNotContain("(Euro2020LeftPage)", page);
            Assert.Contains("(NewItemsPage)", page);
        }

        [Fact]
        public void StandingsListShowsFootballLeaguesAndAGroupPickerForASeasonWithGroups()
        {
            app.Start();
            // "soccermainlist" is the text of the home item that opens the football standings
            // list.
            var page = app.Tap("soccermainlist");
            Assert.Contains("(SoccerLeagues)", page);
            Assert.Contains("| Premier League", page);
            // Basketball leagues are left out of the football standings list.
            Assert.DoesNotContain("Basketball Super League", page);
            page = app.Tap("UEFA Champions League");
            Assert.Contains("(PointTablesPage)", page);
            page = Pick("Group A", 1);
            Assert.Contains("[Group A, >Group B<]", page);
            // This row works the same way: 2 wins out of 3 give 6 points, and 9−6 = 3.
            Assert.Contains("| Paris Saint-Germain | 3 | 2 | 0 | 1 | 9 | 6 | 3 | 6", page);
            page = app.Tap("Juventus");
            Assert.Contains("(TeamDetailsPage)", page);
            Assert.Contains("Juventus", page);
        }

        [Fact]
        public void AnUnknownSeasonShowsThePagesOwnUnavailableMessages()
        {
            app.Start();
            // A season id with no served data shows the pages' own messages instead of empty
            // tables.
            var page = app.Device.Do("push SoccerStanding 12345 https://flags.example/main_flags/0.png Nowhere");
            Assert.Contains("(LeaguesPage)", page);
            Assert.Contains("Standings are not available.", page);
            Assert.Contains("Fixtures are not available.", app.Tap("Fixtures"));
        }
    }
}
