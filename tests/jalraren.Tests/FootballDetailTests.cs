/*
 * Checks the football match, team and player pages through the shared AppFixture, each test on a
 * fresh start. Most screens are opened with a "push" command that carries the page name and its
 * ids; the player and profile pages are reached by tapping through a squad or the standings list.
 * Each tab is then tapped, and the returned screen text must hold fixed lines from the server's
 * seeded data. Lines that are split across the screen are matched with regular expressions, which
 * also check their order.
 */
using Xunit;

namespace jalraren.Tests
{
    /// <summary>The football match, team and player pages.</summary>
    [Collection("app")]
    public class FootballDetailTests
    {
        readonly AppFixture app;

        public FootballDetailTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void MatchDetailFromAPushShowsSummaryTimelineSquadsStatisticsComparisonOddsFactsAndPrediction()
        {
            app.Start();
            // Opens the match page directly with its fixture id and a second id.
            var detail = app.Device.Do("push SoccerMatchDetail 41000017 6093");
            Assert.Contains("(NewCouruselViewTest)", detail);
            // The header lines are the home team, the status, the score, the half-time score and
            // the away team, in that order.
            Assert.Contains("Liverpool\nFT\n2 - 1\n( 0 - 0 )\nManchester City", detail);
            Assert.Contains("Premier League 2023/2024", detail);
            Assert.Contains("Anfield, Liverpool", detail);
            Assert.Contains("61' | image goal.png | Conor Foden", detail);
            Assert.Contains("Liverpool have won 1 of their 2 matches in this competition so far this season, scoring 3 goals.", detail);
            Assert.Contains("FT1: %43\nFT0: %28\nFT2: %29", detail);
            Assert.Contains("Reece Chilwell | Liverpool", detail);
            // The fun facts leave the live tracker as it was: stopped.
            Assert.Contains("Start\n[12] tap: image lmtplay.png", detail);
            // No web view is open on the first screen.
            Assert.DoesNotContain("\nweb", detail);

            Assert.Contains("%57 | Possession | %43", app.Tap("\"Statistics\""));
            var squads = app.Tap("\"Squad\"");
            Assert.Contains("# image leaguesbg.png | Manchester City", squads);
            Assert.Contains("Marcus Walker | Goalkeeper", squads);
            Assert.Contains("# image leaguesbg.png | Substitutes", squads);
            // Reece Chilwell (100152) misses the match: he is not in Liverpool's line-up.
            Assert.DoesNotContain("image_100152.png", squads);
            Assert.Contains("| Liverpool | 32 | 24 | 5 | 3 | 57 | 12 | 45 | 77", app.Tap("\"Standings\""));
            // The ended match is not among its own earlier meetings.
            Assert.Matches(@"Liverpool - Manchester City\n.*Manchester City \| 1 \| - \| 2 \| Liverpool\n.*Liverpool \| 1 \| - \| 2", app.Tap("\"Comparison\""));
            // The live betting tap opens a web view whose address carries the match code, the
            // SOCCER type and the language.
            Assert.Contains("web https://sportsfeed.example/Iddaa/liveiddaa?MatchCode=6093&Type=SOCCER&Live=True&lang=EN", app.Tap("\"Live betting\""));
        }

        [Fact]
        public void TeamPageFromAPushShowsSeasonStatisticsSquadAndFixtures()
        {
            app.Start();
            var team = app.Device.Do("push SoccerTeamDetail 3061 Galatasaray 77805 0");
            Assert.Contains("== Galatasaray (TeamCaouruselPage) ==", team);
            Assert.Contains("Matches | 5", team);
            Assert.Contains("Goals | 8", team);
            // The two goal lines must appear in this order, with any text between them.
            Assert.Matches(@"Headed goals \| 2\n.*Goals by foot \| 6", team);
            Assert.Contains("Goals conceded | 7", team);
            Assert.Contains("Cengiz Ozturk | 5 | 0 | 4 | 1 | 0", app.Tap("\"Squad\""));
            var fixtures = app.Tap("\"Fixtures\"");
            Assert.Contains("Fenerbahce | 1 | - | 2 | Galatasaray | W", fixtures);
            // (.*\n)* allows any number of lines between the Fixtures heading and the upcoming
            // match.
            Assert.Matches(@"# image leaguesbg.png \| Fixtures\n(.*\n)*.*Besiktas \| - \| Galatasaray", fixtures);
            Assert.Contains("| Galatasaray | 29 | 17 | 0 | 12 | 38 | 30 | 8 | 51", app.Tap("\"Standings\""));
        }

        [Fact]
        public void PlayerProfileFromTheSquadShowsHisClubsNewestFirst()
        {
            app.Start();
            app.Device.Do("push SoccerTeamDetail 3061 Galatasaray 77805 0");
            app.Tap("\"Squad\"");
            // Tapping a name in the squad opens that player's profile.
            var player = app.TapIn("Serdar Kara");
            Assert.Contains("(PlayerCaouruselPage)", player);
            Assert.Matches(@"image_100009.png\nSerdar Kara\nForward\n10.12.1990\n", player);
            // The regular expression fixes the order: the current club first, then older ones.
            Assert.Matches(@"Galatasaray \| 2019\n.*Trabzonspor \| 2014 \| 2019\n.*Besiktas \| 2009 \| 2014", player);
        }

        [Fact]
        public void TeamProfileFromTheStandingsListShowsManagerVenueAndSquad()
        {
            app.Start();
            // TapIn with its default looks for a row with a tap: entry that holds the text.
            app.TapIn("soccermainlist.jpg");
            app.TapIn("Super Lig");
            var profile = app.TapIn("Konyaspor");
            Assert.Contains("(TeamDetailsPage)", profile);
            Assert.Contains("Konyaspor\nFahrettin Koca\nKonya Stadium", profile);
            Assert.Contains("Salih Polat | forward | 19 | 1992-07-22 | 177 | 82", profile);
        }

        [Fact]
        public void TeamPageForAnEarlierSeasonItPlayedShowsItsFiguresAndForASeasonItDoesNotPlayTheServersMessage()
        {
            app.Start();
            // An earlier season that the team played in shows its figures and no alert.
            var earlier = app.Device.Do("push SoccerTeamDetail 2672 Bayern 79200 0");
            Assert.DoesNotContain("== alert:", earlier);
            Assert.Contains("Matches | 1", earlier);
            Assert.Contains("Goals | 3", earlier);
            Assert.Contains("Manuel Kimmich | 1 | 1 | 1 | 0 | 0", app.Tap("\"Squad\""));
            // The same page for a season the team did not play opens an alert with the server's
            // message.
            var alert = app.Device.Do("push SoccerTeamDetail 3061 Galatasaray 79500 0");
            Assert.Contains("== alert:", alert);
            Assert.Contains("No statistics for this team in this season.", alert);
        }
    }
}
