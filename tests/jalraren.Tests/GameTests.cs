using System;
using System.Linq;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>H: the prediction game and coins.</summary>
    [Collection("app")]
    public class GameTests
    {
        readonly AppFixture app;

        /// <summary>
        /// xUnit gives every class in the "app" collection the same AppFixture, so the backend and
        /// the device persist from one test to the next.
        /// </summary>
        public GameTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>The game page through a "GamePlayPage" push, past the first-run promotion.</summary>
        string OpenGame()
        {
            // On this path the promotion popup opens over the game; tapping its close image
            // returns the game page as the screen.
            Assert.Contains("(PromotionPagePopup)", app.Device.Do("push GamePlayPage"));
            return app.Tap("x.jpg");
        }

        /// <summary>Picks 1, X, 2, 1, ... down this week's matches (each row ends with its three choices).</summary>
        void PickAll()
        {
            // Only match rows hold "row: ", and their order on screen decides which choice each
            // row gets.
            var rows = app.Device.Text.Split('\n').Where(l => l.Contains("row: ")).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                // A row's last three cells are its choices, so i % 3 picks the third-from-last,
                // second-from-last or last cell: row 0 gets 1, row 1 gets X, row 2 gets 2, and
                // then it repeats. This is why the approval later shows FT1 for the first match
                // and FTX for the second.
                var choice = rows[i].Split(" | ")[rows[i].Split(" | ").Length - 3 + i % 3];
                // A trimmed cell reads "[N] ...", and the text between "[" and "]" is the tap
                // number: "[17] tap: 1" gives Substring(1, 2) = "17".
                app.Device.Do("tap " + choice.Trim().Substring(1, choice.Trim().IndexOf(']') - 1));
            }
        }

        /// <summary>Runs a step, then takes back demo's new balance entries (the server is shared by all tests).</summary>
        void KeepingTheBalance(Action step)
        {
            // New entries are expected only at the end of the list, so this count marks where they
            // start.
            var entries = app.Demo.Balance.Count;
            try
            {
                step();
            }
            finally
            {
                // The list is cut back under the accounts lock so the server cannot change it at
                // the same time.
                lock (app.Accounts.Lock)
                {
                    app.Demo.Balance.RemoveRange(entries, app.Demo.Balance.Count - entries);
                }
            }
        }

        [Fact]
        public void EnterTheGameFromTheHomeButtonAcceptingTheTerms()
        {
            app.StartAsMember();
            var accepted = app.Demo.TermsAccepted;
            // Clearing the flag makes the server treat demo as never having agreed, so the home
            // button leads through the agreement; the finally block restores the flag for later
            // tests.
            app.Demo.TermsAccepted = null;
            try
            {
                Assert.Contains("must read and accept the game agreement", app.Tap("Play the game"));
                var terms = app.Device.Do("answer accept");
                Assert.Contains("(AgreementPage)", terms);
                Assert.Contains("2. Coins | Playing a game costs one coin; saving picks costs nothing.", terms);
                // Accept is refused until the checkbox is ticked, and the cancel answer dismisses
                // the alert.
                Assert.Contains("read the agreement to the end", app.Tap("button \"Accept\""));
                app.Device.Do("answer cancel");
                app.Tap("checkbox off");
                Assert.Contains("(PromotionPagePopup)", app.Tap("button \"Accept\""));
                Assert.True(app.Demo.TermsAccepted);

                // Back closes the promotion once; the game opens behind it.
                var game = app.Device.Do("back");
                Assert.Contains("(GamePlayPage)", game);
                // 13 is the seeded demo balance; entering the game does not charge it.
                Assert.Contains("Balance : 13", game);
                Assert.NotNull(app.Property("PromotionWatch"));
            }
            finally
            {
                app.Demo.TermsAccepted = accepted;
            }
        }

        [Fact]
        public void PlayThisWeeksPicksForOneCoin()
        {
            app.StartAsMember();
            KeepingTheBalance(() =>
            {
                var game = OpenGame();
                Assert.Contains("| Galatasaray - Sivasspor |", game);
                Assert.Contains("| Konyaspor - Fenerbahce |", game);
                PickAll();
                var approval = app.Tap("tap: Play");
                Assert.Contains("(GameApprovalPopup)", approval);
                Assert.Contains("Galatasaray - Sivasspor | FT1", approval);
                Assert.Contains("Manchester United - Manchester City | FTX", approval);

                // A refused save leaves the popup open, and Play still plays.
                using (app.Clock(() => DateTime.Now.AddHours(3)))
                {
                    // With the server clock three hours ahead, this week's matches count as
                    // started. Disposing the clock restores it before the retry.
                    Assert.Contains("already started", app.Tap("tap: Save"));
                }
                // This dismisses the refusal alert; the approval popup is still open, so its Play
                // is tapped next.
                app.Device.Do("answer cancel");
                game = app.Tap("tap: Play");
                Assert.Contains("Your game has been played.", game);
                // One coin is spent, so 13 becomes 12 both on screen and on the server.
                Assert.Contains("Balance : 12", game);
                Assert.Equal(12, app.Demo.Amount);
            });
        }

        [Fact]
        public void PicksForAStartedMatchAreRefusedAndWithoutCoinsOnlySaved()
        {
            app.StartAsMember();
            OpenGame();
            PickAll();
            // Three hours ahead, the picked matches count as started, so Play is refused.
            using (app.Clock(() => DateTime.Now.AddHours(3)))
            {
                Assert.Contains("Some of the matches have already started.", app.Tap("tap: Play"));
            }
            app.Device.Do("answer cancel");

            KeepingTheBalance(() =>
            {
                // Adds an entry of minus the current amount, which empties demo's balance;
                // KeepingTheBalance removes the entry again afterwards.
                app.Accounts.AddBalance(app.Demo, 1, -app.Demo.Amount, DateTime.Now);
                // A fresh start, so the shown balance is read again as 0.
                app.StartAsMember();
                Assert.Contains("Balance : 0", OpenGame());
                PickAll();
                Assert.Contains("Your balance is not enough to play.", app.Tap("tap: Play"));
                // Accepting the low-balance alert keeps the picks as a saved game, which later
                // appears as 0/8 in the Saved tab, and the balance stays at 0.
                Assert.Contains("(GamePlayPage)", app.Device.Do("answer accept"));
                Assert.Equal(0, app.Demo.Amount);
                app.Tap("My games");
                Assert.Contains("0/8", app.Tap("tap: Saved"));
            });
        }

        [Fact]
        public void MyGamesByTabDateAndStatusAndReplayASavedGame()
        {
            app.StartAsMember();
            KeepingTheBalance(() =>
            {
                OpenGame();
                PickAll();
                app.Tap("tap: Play");
                // Save in the approval popup keeps the picks without playing, so no coin is spent
                // until the replay below.
                Assert.Contains("Your game has been saved.", app.Tap("tap: Save"));

                var mine = app.Tap("My games");
                Assert.Contains("(UserCouponsPage)", mine);
                Assert.Contains("Hafta 10 | 8/19", mine);
                Assert.DoesNotContain("Hafta 9 ", mine);
                // Pickers are driven by "pick N i" with N read off the screen; option 1 of Date
                // brings in the Hafta 9 entry.
                mine = app.Device.Do("pick " + app.Number("picker \"Date\"") + " 1");
                Assert.Contains("Hafta 9 | 14/14", mine);
                // Status option 3 keeps Hafta 9 and drops Hafta 10.
                mine = app.Device.Do("pick " + app.Number("picker \"Status\"") + " 3");
                Assert.Contains("Hafta 9 | 14/14", mine);
                Assert.DoesNotContain("Hafta 10 ", mine);

                app.Device.Do("pick " + app.Number("picker \"Status\"") + " 1");
                mine = app.Tap("tap: Saved");
                Assert.DoesNotContain("Hafta 10 ", mine);
                // 0/8 marks the saved game, whose page shows the 1 and X that PickAll made.
                var saved = app.Tap("0/8");
                Assert.Contains("(GameControlPage)", saved);
                Assert.Contains("| Galatasaray - Sivasspor | 1 | -", saved);
                Assert.Contains("| Manchester United - Manchester City | X | -", saved);
                Assert.Contains("Your game has been played.", app.Tap("tap: Play"));
                // The replay is the only charge in this test, so 13 becomes 12.
                Assert.Equal(12, app.Demo.Amount);
            });
        }

        [Fact]
        public void WinnersByWeekAndCountAndAWinnersGames()
        {
            app.StartAsMember();
            var winners = app.Device.Do("push WinnersList");
            Assert.Contains("(WinnerUsersPage)", winners);
            Assert.Contains("cimbom88 | 1", winners);
            Assert.Contains("goalhunter | 1", winners);
            // Each count tab narrows the list to its own winners, so cimbom88 drops out under 9
            // correct.
            winners = app.Tap("\"9 correct\"");
            Assert.Contains("istanbulfan | 1", winners);
            Assert.DoesNotContain("cimbom88", winners);
            Assert.Contains("uzmanbey | 1", app.Tap("\"8 correct\""));

            // The right arrow opens a period picker, and choosing All time widens every count tab.
            Assert.Contains("(PickerPopup)", app.Tap("new_rightarrow.png"));
            winners = app.TapIn("All time");
            Assert.Contains("tap: All time", winners);
            Assert.Contains("uzmanbey | 1", winners);
            winners = app.Tap("\"10 correct\"");
            Assert.Contains("goalhunter | 1", winners);

            var popup = app.TapIn("goalhunter");
            Assert.Contains("(WinnerCouponPopup)", popup);
            // The date is counted from the server data's anchor, so the row tapped is the game
            // from eleven days before it.
            popup = app.TapIn(app.Data.Anchor.AddDays(-11).ToString("dd.MM.yyyy"));
            Assert.Contains("Galatasaray - Konyaspor | 2", popup);
            Assert.Contains("Chelsea - Liverpool | 1", popup);
        }

        [Fact]
        public void AwardsFromAPush()
        {
            // A plain start, because the awards page is shown without logging in.
            app.Start();
            var awards = app.Device.Do("push GameAwardsPage");
            Assert.Contains("(AwardsPage)", awards);
            Assert.Contains("Weekly winner", awards);
            Assert.Contains("100 coins", awards);
        }

        [Fact]
        public void BuyCoinsTheCardPaymentIsRefused()
        {
            app.StartAsMember();
            var shop = app.Device.Do("push BuyCoinPage");
            Assert.Contains("Balance : 13", shop);
            Assert.Contains("12 coins | 12 | 19,99₺", shop);
            app.TapIn("12 coins");
            var card = app.Tap("Pay by credit card");
            Assert.Contains("(CreditCardPaymentPage)", card);
            // Each field is found by its placeholder and typed into; once all four are filled, the
            // bank logo image appears.
            app.Device.Do("type " + app.Device.Find("(- - - -") + " 4543601234567890");
            app.Device.Do("type " + app.Device.Find("(AD SOYAD)") + " Demo User");
            app.Device.Do("type " + app.Device.Find("(- - / - -)") + " 1230");
            card = app.Device.Do("type " + app.Device.Find("(- - -)") + " 123");
            Assert.Contains("images/banks/12.png", card);
            Assert.Contains("The card payment was refused by the bank.", app.Tap("19,99₺ Buy"));
            // Ticking the checkbox switches to the 3-D Secure payment, which is refused as well.
            app.Tap("checkbox off");
            Assert.Contains("The 3-D Secure payment was refused by the bank.", app.Tap("19,99₺ Buy"));

            // Neither refusal adds coins, so the balance stays at the seeded 13, and this test
            // needs no balance cleanup.
            Assert.Contains("Balance : 13", app.Device.Do("back"));
            Assert.Equal(13, app.Demo.Amount);
        }
    }
}
