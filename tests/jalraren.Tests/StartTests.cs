/*
 * Covers the app's start and everything reachable from home: the side menu, the slider, the top
 * matches carousel, the tiles, languages, the version popup, the news and info pages, push links
 * and back handling. Each test starts or restarts the app through AppFixture and reads the screen
 * text that every device action returns. Shown takes the carousel line marked as the one on
 * screen. Tests that change shared settings, such as the device language or the served version,
 * put them back in a finally block, so later tests in the collection start from the usual values.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>The start, the shell and the home screen.</summary>
    [Collection("app")]
    public class StartTests
    {
        /// <summary>
        /// Injected fixture used for starting, tapping, restarting and editing the served content.
        /// </summary>
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        // The shown item of a carousel whose rows hold the text.
        static string Shown(string screen, string text) => screen.Split('\n').First(l => l.StartsWith("  > ") && l.Contains(text));

        [Fact]
        public void StartShowsHomeInEnglishWithTheSideMenu()
        {
            var home = app.Start();

            Assert.Contains("(NewItemsPage)", home);
            Assert.Contains("Live scores", home);
            var menu = app.Device.Do("menu");
            Assert.Contains("(MenuPage)", menu);
            Assert.Contains("Our commentators", menu);
        }

        [Fact]
        public void StartTakesTheDevicesLanguageWhenSupported()
        {
            // The fixture's device language is kept and restored in the finally block whatever the
            // assertion does.
            var device = app.Device.Language;
            try
            {
                app.Device.Language = new CultureInfo("es-ES");
                // On a Spanish device the start screen comes up in Spanish.
                Assert.Contains("Registrarse", app.Start());
            }
            finally
            {
                app.Device.Language = device;
            }
        }

        [Fact]
        public void SideMenuRowsOpenTheirPagesTheLogoGoesHomeAndSocialIconsOpenTheBrowser()
        {
            app.Start();
            foreach (var (row, page) in new[] { ("News", "NewsListPage"), ("Our commentators", "AuthorsLeftPage"), ("Languages", "LanguageSettingsPage"),
                ("Help", "HelpPage"), ("Privacy policy", "PrivacyPolicyPage"), ("About us", "AboutPage"), ("Contact us", "ContactUsPage"), ("Home", "NewItemsPage") })
            {
                // The menu is reopened for each row before its page is checked.
                app.Device.Do("menu");
                Assert.Contains($"({page})", app.Tap(row));
            }
            app.Device.Do("menu");
            // Opening Help first means the logo has another page to bring the app home from.
            app.Tap("Help");
            app.Device.Do("menu");
            Assert.Contains("(NewItemsPage)", app.Tap("logobg.png"));
            app.Device.Do("menu");
            // The social icon does not open an in-app page; the device reports a browser launch
            // instead.
            Assert.Contains("device: browser https://www.instagram.com/examplenews/", app.Tap("new_icon_instagram.png"));
        }

        [Fact]
        public void SliderAdvancesAndItsSlidesAndTheBannerOpenTheirPages()
        {
            var home = app.Start();
            // After 5.5 s the slider is showing a different slide than at start.
            Assert.NotEqual(Shown(home, "/Slider/"), Shown(app.Device.Do("wait 5.5"), "/Slider/"));

            Assert.Contains("(Euro2020Page)", app.Tap("/soccerstanding.jpg"));
            app.Device.Do("back");
            var article = app.Tap("/news.jpg");
            Assert.Contains("(NewsPage)", article);
            Assert.Contains("Galatasaray take on Ajax with the group lead at stake", article);
            // The banner's link "SoccerStanding;58428;true" reaches its page.
            Assert.Contains("(Euro2020Page)", app.Tap("/Banners/news_center.jpg"));
        }

        [Fact]
        public void TopMatchesShowLiveThenTodaysAdvanceAndOpenTheMatch()
        {
            // Keeps the rows that show team images and drops their four-character prefix, so the
            // shown row and hidden rows compare alike.
            var rows = app.Start().Split('\n').Where(l => l.Contains("/Soccer/teams/")).Select(l => l.Substring(4)).ToList();

            Assert.Equal(10, rows.Count);
            // Every row that holds an apostrophe comes before the first row marked " FT ". The row
            // list goes into the failure message.
            Assert.True(rows.FindLastIndex(r => r.Contains("'")) < rows.FindIndex(r => r.Contains(" FT ")), string.Join("\n", rows));
            var next = Shown(app.Tap("new_rightarrow.png"), "/Soccer/teams/");
            var back = Shown(app.Tap("new_leftarrow.png"), "/Soccer/teams/");
            // Going back after going forward lands on the row just before the one the arrow
            // showed.
            Assert.Equal(rows.IndexOf(back.Substring(4)) + 1, rows.IndexOf(next.Substring(4)));
            // After 3.5 s the carousel advances on its own, back to the row the right arrow had
            // shown.
            Assert.Equal(next, Shown(app.Device.Do("wait 3.5"), "/Soccer/teams/"));
            // The tap targets the first 20 characters of the shown row's text.
            Assert.Contains("(NewCouruselViewTest)", app.Tap(next.Substring(4, 20)));
        }

        [Fact]
        public void TilesOpenTheirPagesAndMembersTilesAlertAGuest()
        {
            app.Start();
            foreach (var (tile, page) in new[] { ("Live scores", "LiveScoresPage"), ("News", "NewsListPage"), ("Betting programme", "NewMatchListPage"),
                ("couponsicon.png", "AuthorsMainPage"), ("gradyenb.png", "SimulationMainSelectionPage") })
            {
                Assert.Contains($"({page})", app.Tap(tile));
                app.Device.Do("back");
            }
            // A guest tapping a members' tile gets an alert, and "answer cancel" dismisses it.
            Assert.Contains("You must log in to see the under/over list.", app.Tap("\"Under/Over\""));
            app.Device.Do("answer cancel");
            Assert.Contains("You must log in to play the prediction game.", app.Tap("Play the game"));
            app.Device.Do("answer cancel");
            Assert.Contains("(LanguangePagePopup)", app.Tap("arrowdownwhite.png"));
            app.Device.Do("back");
            Assert.Contains("(RegisterPage)", app.Tap("button \"Sign up\""));
        }

        [Fact]
        public void LanguageChoiceSwitchesTheTextAndSurvivesARestart()
        {
            app.Start();
            app.Device.Do("menu");
            app.Tap("About us");
            app.Device.Do("menu");
            app.Tap("Languages");
            Assert.Contains("En vivo", app.Tap("Español"));
            // The chosen language is stored and survives a restart.
            Assert.Contains("En vivo", app.Restart());

            app.Tap("arrowdownwhite.png");
            Assert.Contains("Canlı Skor", app.Tap("Türkçe"));
            app.Tap("arrowdownwhite.png");
            Assert.Contains("Онлайн", app.Tap("Pусский"));
            app.Tap("arrowdownwhite.png");
            // No Arabic texts exist: the app falls back to English.
            Assert.Contains("Live scores", app.Tap("عربى"));
            Assert.Contains("Live scores", app.Restart());
        }

        [Fact]
        public void ADifferentServedVersionAsksForTheUpdate()
        {
            // The served version entry is changed to a value other than the usual one, which makes
            // the start show the update popup. The finally block puts "55" back.
            var version = app.Data.Content["version"];
            version["AndroidVersion"] = "56";
            try
            {
                Assert.Contains("(VersionUpdatePopup)", app.Start());
                // Back does not dismiss the update popup.
                Assert.Contains("(VersionUpdatePopup)", app.Device.Do("back"));
                Assert.Contains("device: browser https://play.google.com/store/apps/details?id=com.example.bettingnews", app.Tap("button"));
            }
            finally
            {
                version["AndroidVersion"] = "55";
            }
        }

        [Fact]
        public void NewsListOpensAnArticleAndItsRelatedStripShowsAnother()
        {
            app.Start();
            app.Device.Do("menu");
            var list = app.Tap("News");
            Assert.Contains("Galatasaray take on Ajax with the group lead at stake", list);
            // One of the served articles is left out of the news list.
            Assert.DoesNotContain("Prediction game: new weekly awards", list);

            var article = app.Tap("Liverpool and Bayern meet");
            Assert.Contains("(NewsPage)", article);
            // The open article's title is on the third line of the screen, and it appears only
            // once, so the related strip does not repeat it.
            Assert.Contains("Liverpool and Bayern", article.Split('\n')[2]);
            Assert.Single(Regex.Matches(article, "Liverpool and Bayern"));

            var other = app.Tap("Anadolu Efes extend");
            Assert.Contains("Anadolu Efes extend", other.Split('\n')[2]);
            Assert.Single(Regex.Matches(other, "Anadolu Efes extend"));
            // The article opened before now shows in the related strip of the new one.
            Assert.Contains("Liverpool and Bayern", other);
        }

        [Fact]
        public void HelpPrivacyAboutAndContactPages()
        {
            app.Start();
            app.Device.Do("menu");
            Assert.Contains("destek@newsapp.example", app.Tap("Help"));
            app.Device.Do("menu");
            app.Tap("Privacy policy");
            Assert.Contains("device: browser https://www.sample-news.example/gizlilik-sozlesmesi/", app.Tap("\"Details\""));
            app.Device.Do("menu");
            app.Tap("About us");
            Assert.Contains("device: browser mailto:support@sportsnews.example", app.Tap("\"Contact us\""));
            app.Device.Do("menu");
            Assert.Contains("destek@contact.example", app.Tap("Contact us"));
            Assert.Contains("(NewItemsPage)", app.Tap("homeiconnew.png"));
        }

        [Fact]
        public void PushLinksOpenTheirPagesEvenOverAnOpenPage()
        {
            // Starts logged in, so the members' pages in the list below open without an alert.
            app.StartAsMember();
            // A push on home that opens nothing (no such page, too few parameters) leaves home usable.
            foreach (var push in new[] { "FooBar 1", "SoccerStanding 77805", "BasketballStanding 91000" })
            {
                // Covers an unknown page name and pushes that lack parameters the full form of the
                // same link carries.
                var home = app.Device.Do("push " + push);
                Assert.Contains("(NewItemsPage)", home);
                Assert.DoesNotContain("unhandled exception", home);
                Assert.Contains("(LiveScoresPage)", app.Tap("Live scores"));
                app.Device.Do("back");
            }
            foreach (var (push, page) in new[]
            {
                ("SoccerMatchDetail 41000037 6925", "NewCouruselViewTest"), ("BasketballMatchDetail 41000068 5865", "NewBasketballCouruselView"),
                ("SoccerStanding 58428 true", "Euro2020Page"), ("SoccerStanding 77805 https://flags.example/main_flags/46.png SuperLig", "LeaguesPage"),
                ("BasketballStanding 91000 https://flags.example/main_flags/154.png BSL", "NewBasketballLeagues"),
                ("SoccerTeamDetail 3061 Galatasaray 77805 0", "TeamCaouruselPage"), ("BasketballTeamDetail 6001 Efes 91000 0", "BasketballTeamDetails"),
                ("News 1203", "NewsPage"), ("NewsList", "NewsListPage"), ("Editors", "AuthorsMainPage"), ("EditorDetail 501", "AuthorsCouponsPage"),
                ("EditorCoupon 7001 Text Title 6.11 https://images.example/501.jpg", "ComboPage"), ("Simulation", "SimulationMainSelectionPage"),
                ("Toplist UnderOver", "UnderOverTopPage"), ("Toplist SpecialOdds", "SpecialOdds"), ("Toplist Europe", "EuropeTopListPage"),
                ("Toplist PopularBets", "PopularBetsPage"), ("LiveListPage", "LiveScoresPage"), ("SoccerDailyPage", "MatchResultGroupedPage"),
                ("BasketballDailyPage", "BasketballResultPage"), ("DailyPage", "NewMatchListPage"), ("BasketballMainList", "BasketballLeagues"),
                ("SoccerMainList", "SoccerLeagues"), ("WinnersList", "WinnerUsersPage"), ("GameAwardsPage", "AwardsPage"), ("BuyCoinPage", "BuyCoinPage"),
                ("GamePlayPage", "PromotionPagePopup"),
            })
            {
                // Each push opens its page over whatever page the previous push left open.
                Assert.Contains($"({page})", app.Device.Do("push " + push));
            }
            Assert.Contains("device: browser https://www.sportsnews.example/", app.Device.Do("push UrlRedirect https://www.sportsnews.example/"));
        }

        [Fact]
        public void AGuestIsAlertedByMembersLinksAndTheHomeStaysUsable()
        {
            app.Start();
            // A push tapped while the app was closed, before any login: no token has been read or written yet.
            var intent = new Intent();
            intent.PutExtra("TargetPage", "GamePlayPage");
            Assert.Contains("You must log in to play the prediction game.", app.Device.Start(typeof(jalraren.Droid.MainActivity), intent));
            app.Device.Do("answer cancel");

            Assert.Contains("You must log in to see the under/over list.", app.Tap("/toplist_underover.jpg"));
            app.Device.Do("answer cancel");
            Assert.Contains("(LiveScoresPage)", app.Tap("Live scores"));
        }

        [Fact]
        public void BackClosesTheTopPopupFirstThenGoesBack()
        {
            app.Start();
            app.Tap("News");
            app.Tap("Liverpool and Bayern meet");
            // Back from an article returns to the news list, and back again returns home.
            Assert.Contains("(NewsListPage)", app.Device.Do("back"));
            Assert.Contains("(NewItemsPage)", app.Device.Do("back"));
            Assert.Contains("(LanguangePagePopup)", app.Tap("arrowdownwhite.png"));
            // With the language popup open, back closes only the popup. The app stays on home and
            // is not sent to the background.
            var home = app.Device.Do("back");
            Assert.Contains("(NewItemsPage)", home);
            Assert.DoesNotContain("(LanguangePagePopup)", home);
            Assert.DoesNotContain("device: app moved to the background", home);
        }
    }
}
