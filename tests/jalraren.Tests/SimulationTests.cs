using Xunit;

namespace jalraren.Tests
{
    /// <summary>K: football and basketball match simulations.</summary>
    [Collection("app")]
    public class SimulationTests
    {
        readonly AppFixture app;

        public SimulationTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// The simulations refuse a guest, so this logs in first and then opens the selection page.
        /// </summary>
        string OpenSimulationsAsMember()
        {
            app.StartAsMember();
            return app.Tap("gradyenb.png");
        }

        /// <summary>Lets the simulation clock run until the page says it is completed.</summary>
        string WaitUntilCompleted()
        {
            // At most 30 one-second waits; the text is returned either way, so a simulation that
            // never completes fails on the assertions that follow.
            for (int i = 0; i < 30 && !app.Device.Text.Contains("Completed"); i++)
            {
                app.Device.Do("wait 1");
            }
            return app.Device.Text;
        }

        [Fact]
        public void FootballSimulationListsTodaysMatchesAndShowsTheResultOfPastMeetings()
        {
            OpenSimulationsAsMember();
            var list = app.Tap("futbolsimicon.png");
            Assert.Contains("(SimulationMatchListPage)", list);
            Assert.Contains("| Super Lig", list);
            Assert.Contains("Galatasaray | v | Sivasspor | Start", list);
            // Only today's matches are listed.
            Assert.DoesNotContain("Antalyaspor", list);

            // Typing into the search box filters the list: after "sivas" the Tottenham match is
            // gone.
            var found = app.Device.Do("type " + app.Device.Find("(Match name)") + " sivas");
            Assert.DoesNotContain("Tottenham", found);
            app.TapIn("Galatasaray");
            var result = WaitUntilCompleted();
            // Galatasaray won 3-1 away and 2-0 at home: averages 2 - 0; possession 59/40 of 99.
            Assert.Contains("(SimulateAnimationPage)", result);
            Assert.Contains("Galatasaray\nSivasspor", result);
            Assert.Contains("\n2 - 0\n", result);
            Assert.Contains("2.5 Under\nBTTS: No\n60%\nPossession\n40%", result);
            Assert.Contains("7\nCorners\n2\n2\nOffsides\n2\n1\nYellow cards\n3", result);
        }

        [Fact]
        public void FootballSimulationWithAVideoPlaysItAndTurnsTheScreen()
        {
            OpenSimulationsAsMember();
            app.Tap("futbolsimicon.png");
            var video = app.TapIn("Croatia");
            Assert.Contains("(NewSimulationAnimationPage)", video);
            // A match with a video turns the screen to landscape and hands the video address to
            // the device; back restores portrait.
            Assert.Contains("device: orientation: Landscape", video);
            Assert.Contains("device: play video https://simulation.matchcenter.example/41000045.mp4", video);
            Assert.Contains("device: orientation: Portrait", app.Device.Do("back"));
        }

        [Fact]
        public void BasketballSimulationGoesThroughTheDaysAndPlaysItsSound()
        {
            OpenSimulationsAsMember();
            var list = app.Tap("basketsimicon.png");
            Assert.Contains("(BasketballSimulationMatchList)", list);
            Assert.Contains("Galatasaray | v | Karsiyaka | Start", list);
            Assert.DoesNotContain("Anadolu Efes | v | Galatasaray", list);
            // The arrows step through the days: the right arrow shows the next day's games, and
            // the left one returns to the first list.
            Assert.Contains("Turk Telekom | v | Anadolu Efes", app.Tap("new_rightarrow.png"));
            Assert.Contains("Galatasaray | v | Karsiyaka", app.Tap("new_leftarrow.png"));

            app.TapIn("Galatasaray | v | Karsiyaka");
            var result = WaitUntilCompleted();
            // Galatasaray's quarters from its side of both meetings: 19-23, 19-24, 20-22, 21-22.
            Assert.Contains("Galatasaray\nKarsiyaka", result);
            // Summing the quarters in the comment above gives 19+19+20+21 = 79 and 23+24+22+22 =
            // 91.
            Assert.Contains("\n79 - 91\n", result);
            Assert.Contains("166.5 Over\n19\n1st quarter\n23\n19", result);
            Assert.Contains("device: audio played: fishioring.mp3", result);

            // Without past meetings there is no result: it is said so, not shown as an empty score.
            app.Device.Do("back");
            app.TapIn("Darussafaka | v | Turk Telekom");
            // No completion is awaited here; the page is read after a fixed eight seconds.
            var none = app.Device.Do("wait 8");
            Assert.Contains("No prediction is available for this match.", none);
            // No over/under line appears either.
            Assert.DoesNotContain(".5 Over", none);
        }

        [Fact]
        public void AGuestIsRefusedBothSimulations()
        {
            app.Start();
            app.Tap("gradyenb.png");
            foreach (var sport in new[] { "futbolsimicon.png", "basketsimicon.png" })
            {
                Assert.Contains("You must log in to watch simulations.", app.Tap(sport));
                // Cancelling the alert stays on the selection page, so the second sport can be
                // tried.
                Assert.Contains("(SimulationMainSelectionPage)", app.Device.Do("answer cancel"));
            }
        }
    }
}
