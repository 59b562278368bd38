/*
 * Checks the editors' pages and the members' lists through the shared AppFixture. A member logged
 * in from a fresh start reaches an editor's coupons from the coupons tile, switches to the
 * previous day and opens one coupon with its picks and total odds. A guest reaches the editors
 * from the menu and is asked to log in instead of seeing a coupon. Each of four member lists must
 * show today's entry and, after switching, an entry from the day before.
 */
using Xunit;

namespace jalraren.Tests
{
    /// <summary>G: editors and their coupons; the members' lists.</summary>
    [Collection("app")]
    public class EditorsTests
    {
        readonly AppFixture app;

        public EditorsTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void EditorsFromTheCouponsTileToOneOfYesterdaysCoupons()
        {
            // A fresh install logged in as the seeded member, so the coupons can be opened.
            app.StartAsMember();
            var editors = app.Tap("couponsicon.png");
            Assert.Contains("(AuthorsMainPage)", editors);
            Assert.Contains("Authors/504.jpg | CEM ERTAN", editors);

            var coupons = app.Tap("DERYA KAPLAN");
            Assert.Contains("(AuthorsCouponsPage)", coupons);
            Assert.Contains("| Banko maçlar | image ", coupons);
            Assert.Contains("| 21.69", coupons);
            Assert.Contains("Banners/author_bottom.jpg", coupons);
            // Switches the same editor's page to the previous day's coupons.
            coupons = app.Tap("Yesterday's coupons");
            Assert.Contains("Sürpriz kupon | image worst.png | 11.45", coupons);
            Assert.Contains("Banko maçlar | image worst.png | 12.47", coupons);

            var coupon = app.Tap("Sürpriz kupon");
            Assert.Contains("(ComboPage)", coupon);
            Assert.Contains("Scotland - Czech Republic | MS 2 | 2.32 | image wint.png", coupon);
            Assert.Contains("Paris Saint-Germain - Juventus | MS X | 2.21 | image worst.png", coupon);
            Assert.Contains("Total odds\n11.45", coupon);
            // The interstitial stand-in never opens, so no day is recorded against it.
            Assert.Null(app.Property("AdsClicked"));
        }

        [Fact]
        public void EditorsFromTheMenuAndAGuestIsAskedToLogIn()
        {
            app.Start();
            app.Device.Do("menu");
            Assert.Contains("(AuthorsLeftPage)", app.Tap("Our commentators"));
            var coupons = app.Tap("SELİM AKSOY");
            Assert.Contains("| Günün kuponu | image ", coupons);
            // A guest tapping a coupon gets the log-in message in place of the coupon.
            Assert.Contains("You must log in to see the coupons.", app.Tap("Günün kuponu"));
        }

        [Fact]
        public void MembersListsShowTodayAndYesterday()
        {
            app.StartAsMember();
            // Each row holds the button to tap, the expected page, a line from today's list, the
            // button for the day before and a line from that list.
            string[][] lists =
            {
                new[] { "\"Under/Over\"", "(UnderOverTopPage)", "2.5 ÜST | Odds : 2.17", "Yesterday's under/over", "2.5 ALT | Odds : 2.12" },
                new[] { "\"Valuable odds\"", "(SpecialOdds)", "İY 1 | Odds : 2.35", "Yesterday's valuable odds", "KG VAR | Odds : 2.74" },
                new[] { "\"Dropping odds\"", "(PopularBetsPage)", "MS X | Odds : 2.97", "Yesterday's dropping odds", "MS X | Odds : 3.18" },
                new[] { "\"Europe top list\"", "(EuropeTopListPage)", "MS 1 | Odds : 2.93", "Yesterday's most played", "REAL MADRİD" },
            };
            foreach (var list in lists)
            {
                var today = app.Tap(list[0]);
                Assert.Contains(list[1], today);
                Assert.Contains(list[2], today);
                var yesterday = app.Tap(list[3]);
                Assert.Contains(list[4], yesterday);
                // Today's line is gone after switching, so the list was replaced rather than added
                // to.
                Assert.DoesNotContain(list[2], yesterday);
                // Closing returns to the screen that holds the next list's button.
                app.Tap("toolbar \"Close\"");
            }
        }
    }
}
