using Xamarin.Forms.Platform.Android;
using Xunit;
using Application = Xamarin.Forms.Application;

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

        /// <summary>A fresh start, logged in as the seeded member on the LoginPage.</summary>
        string StartAsMember()
        {
            app.Start();
            app.Tap("\"Log in\"");
            app.Device.Do("type " + app.Device.Find("(E-mail or username)") + " demo");
            app.Device.Do("type " + app.Device.Find("(Password)") + " demo1234");
            return app.Tap("button \"Log in\"");
        }

        [Fact]
        public void EditorsFromTheCouponsTileToOneOfYesterdaysCoupons()
        {
            StartAsMember();
            var editors = app.Tap("couponsicon.png");
            Assert.Contains("(AuthorsMainPage)", editors);
            Assert.Contains("Authors/504.jpg | CEM ERTAN", editors);

            var coupons = app.Tap("DERYA KAPLAN");
            Assert.Contains("(AuthorsCouponsPage)", coupons);
            Assert.Contains("| Banko maçlar | image ", coupons);
            Assert.Contains("| 21.69", coupons);
            Assert.Contains("Banners/author_bottom.jpg", coupons);
            coupons = app.Tap("Yesterday's coupons");
            Assert.Contains("Sürpriz kupon | image worst.png | 11.45", coupons);
            Assert.Contains("Banko maçlar | image worst.png | 12.47", coupons);

            var coupon = app.Tap("Sürpriz kupon");
            Assert.Contains("(ComboPage)", coupon);
            Assert.Contains("Scotland - Czech Republic | MS 2 | 2.32 | image wint.png", coupon);
            Assert.Contains("Paris Saint-Germain - Juventus | MS X | 2.21 | image worst.png", coupon);
            Assert.Contains("Total odds\n11.45", coupon);
            // The interstitial stand-in never opens, so no day is recorded against it.
            MainLooper.Send(() => Assert.False(Application.Current.Properties.ContainsKey("AdsClicked")));
        }

        [Fact]
        public void EditorsFromTheMenuAndAPushAndAGuestIsAskedToLogIn()
        {
            app.Start();
            app.Device.Do("menu");
            Assert.Contains("(AuthorsLeftPage)", app.Tap("Our commentators"));
            var coupons = app.Tap("SELİM AKSOY");
            Assert.Contains("| Günün kuponu | image ", coupons);
            Assert.Contains("You must log in to see the coupons.", app.Tap("Günün kuponu"));
            app.Device.Do("answer cancel");

            coupons = app.Device.Do("push EditorDetail 503");
            Assert.Contains("Authors/503.jpg\nMark Ellison", coupons);
            Assert.Contains("| Akşam kombinesi | image ", coupons);
        }

        [Fact]
        public void MembersListsShowTodayAndYesterday()
        {
            var home = StartAsMember();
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
                Assert.DoesNotContain(list[2], yesterday);
                app.Tap("toolbar \"Close\"");
            }
            var pushed = app.Device.Do("push Toplist UnderOver");
            Assert.Contains("(UnderOverTopPage)", pushed);
            Assert.Contains("TURKEY", pushed);
        }

        [Fact]
        public void AGuestGetsTheListsWarningAndNoList()
        {
            app.Start();
            var alert = app.Tap("\"Valuable odds\"");
            Assert.Contains("You must log in to see the valuable odds.", alert);
            Assert.Contains("(NewItemsPage)", app.Device.Do("answer cancel"));
        }
    }
}
