/*
 * Drives the app through a shared fixture to check the membership flows: registering, logging in,
 * recovering a password, viewing the account and its balance history, changing the password and
 * deleting the account. Each test starts the app with Start or StartAsMember, then taps and types
 * through the device. Each step returns text that the test asserts on. An alert left open by a
 * refused form is dismissed with "answer cancel" before the next step. All tests share one fixture
 * through the "app" collection, and xUnit runs tests in one collection one after another, so the
 * seeded demo member's state carries from test to test. Tests that change that member put it back
 * in a finally block.
 */
using System;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>Register, log in, forgotten password, my account.</summary>
    [Collection("app")]
    public class AccountsTests
    {
        /// <summary>
        /// One instance is shared by every test in the collection, so a change to the seeded member
        /// made here is still there when the next test runs.
        /// </summary>
        readonly AppFixture app;

        public AccountsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>A fresh start, logged in as the seeded member, on my account.</summary>
        string OpenMyAccount()
        {
            app.StartAsMember();
            // The header shows the logged-in member's name in capitals, as DEMO for demo, and
            // tapping it opens the account page.
            return app.Tap("DEMO");
        }

        string Register(string user, string email, string password)
        {
            // Device.Find turns each field description into the reference the type command takes,
            // like the bare numbers typed into the password page below. The full name is always
            // New Fan. The returned text lets a caller check either the success text or a
            // validation alert.
            app.Device.Do("type " + app.Device.Find("(Username)") + " " + user);
            app.Device.Do("type " + app.Device.Find("(Full name)") + " New Fan");
            app.Device.Do("type " + app.Device.Find("(E-mail)") + " " + email);
            app.Device.Do("type " + app.Device.Find("(Password)") + " " + password);
            return app.Tap("button \"Register\"");
        }

        [Fact]
        public void RegisterFromTheHeaderThenTheSameEMailFromTheLoginPageIsRefused()
        {
            // Guid format N is 32 hex digits, and the first six make a username and e-mail that no
            // earlier test in the shared fixture has registered.
            var user = "fan" + Guid.NewGuid().ToString("N").Substring(0, 6);
            app.Start();
            app.Tap("\"Sign up\"");
            Assert.Contains(user + "@example.com", Register(user, user + "@example.com", "secret99"));
            Assert.Contains("Your membership has been created.", app.Device.Do("answer accept"));

            // A second registration, from the login page and with another username but the same
            // e-mail, must be refused. The first member can then still log in, and its name
            // appears in capitals in the header.
            app.Tap("Close");
            app.Tap("\"Log in\"");
            Assert.Contains("(RegisterPage)", app.Tap("Sign up"));
            Register(user + "x", user + "@example.com", "secret99");
            Assert.Contains("This e-mail address is already registered.", app.Device.Do("answer accept"));

            app.Device.Do("answer cancel");
            app.Tap("Log in");
            Assert.Contains(user.ToUpperInvariant(), app.LogIn(user, "secret99"));
        }

        [Fact]
        public void LogInFromTheHeaderKeepsTheTokenAndShowsTheName()
        {
            app.Start();
            Assert.Contains("(LoginPage)", app.Tap("\"Log in\""));
            // The checkbox is ticked before logging in. The assertions below then show the token
            // and the e-mail kept as app properties with no password stored, and the member still
            // logged in after a restart.
            app.Tap("checkbox");
            var home = app.LogIn();

            Assert.Contains("(NewItemsPage)", home);
            Assert.Contains("tap: DEMO", home);
            // The header shows a balance such as 12 BGJ in place of the Log in link.
            Assert.Matches(@"\d+ BGJ", home);
            Assert.DoesNotContain("\"Log in\"", home);
            Assert.NotNull(app.Property("UserToken"));
            Assert.Equal("demo", app.Property("UserEmail"));
            Assert.Null(app.Property("UserPass"));
            Assert.Contains("tap: DEMO", app.Restart());
        }

        [Fact]
        public void ForgottenPasswordIsSentOrTheServerSaysWhy()
        {
            app.Start();
            app.Tap("\"Log in\"");
            Assert.Contains("(ForgetPasswordPage)", app.Tap("Forgot my password"));
            app.Device.Do("type " + app.Device.Find("(E-mail)") + " nobody@example.com");
            // An unknown address gives the server's reason as an alert. After a known address,
            // dismissing the alert returns to the new items page.
            Assert.Contains("No member was found with this e-mail address.", app.Tap("\"Send\""));

            app.Device.Do("answer cancel");
            app.Device.Do("type " + app.Device.Find("(E-mail)") + " demo@example.com");
            Assert.Contains("Your login details have been sent to your e-mail address.", app.Tap("\"Send\""));
            Assert.Contains("(NewItemsPage)", app.Device.Do("answer cancel"));
        }

        [Fact]
        public void MyAccountShowsMyInformationEMailAndBalanceHistory()
        {
            var account = OpenMyAccount();
            Assert.Contains("(AccountPage)", account);
            // Labels and values come in the page's order, one per line, as demo, then Full name
            // and Demo User, then E-mail and its address.
            Assert.Contains("demo\nFull name\nDemo User\nE-mail\ndemo@example.com\nPhone number\n5550000000", account);
            Assert.Contains("Eposta Adresiniz : demo@example.com", app.Tap("\"E-mail\""));
            app.Tap("(outside the popup)");

            // The seeded history: +10 20 days ago, -1 7 and 2 days ago, +5 yesterday; the page opens on 7 days.
            var history = app.Tap("My account activity");
            // Amounts show one decimal with a comma, as 5,0. The 7-day window holds yesterday's +5
            // but not the +10 from 20 days ago.
            Assert.Contains("Deposit | 5,0 BGJ", history);
            Assert.DoesNotContain("10,0 BGJ", history);
            // After this pick the +10 deposit from 20 days ago is listed, so the window reaches
            // back at least 20 days.
            history = app.Device.Do("pick 4 2");
            Assert.Contains("Deposit | 10,0 BGJ", history);
            history = app.Device.Do("tap 9");
            // After the tap, the 20-day-old +10 comes before yesterday's +5. history is passed as
            // the message so that a failure prints the whole screen.
            Assert.True(history.IndexOf("| 10,0 BGJ") < history.IndexOf("| 5,0 BGJ"), history);
            // This pick leaves only the two -1 game plays. The bars around Deposit keep the check
            // from matching the word anywhere else on the page.
            history = app.Device.Do("pick 2 1");
            Assert.Contains("Game play | -1,0 BGJ", history);
            Assert.DoesNotContain("| Deposit |", history);
        }

        [Fact]
        public void ChangedPasswordLogsOutAndIsTheOneThatWorksNext()
        {
            // The finally block puts the fixture's demo password back even when an assertion
            // fails, so later tests can still log in with demo1234.
            try
            {
                OpenMyAccount();
                app.Tap("Password settings");
                // Fields 2 and 3 take the new password twice. Field 1, the current password, is
                // filled only after the first refusal.
                app.Device.Do("type 2 newpass99");
                app.Device.Do("type 3 newpass99");
                // Without the current password the change is refused, and the page stays.
                Assert.Contains("Your changes could not be saved.", app.Tap("\"Save\""));
                app.Device.Do("answer cancel");
                app.Device.Do("type 1 demo1234");
                var home = app.Tap("\"Save\"");
                // A saved change logs the member out: the Log in link is back and no token is
                // kept.
                Assert.Contains("\"Log in\"", home);
                Assert.Null(app.Property("UserToken"));

                app.Tap("\"Log in\"");
                // The old password no longer works, and only newpass99 logs in.
                Assert.Contains("Your e-mail address or password is incorrect.", app.LogIn());
                app.Device.Do("answer cancel");
                Assert.Contains("tap: DEMO", app.LogIn("demo", "newpass99"));
            }
            finally
            {
                app.Demo.UserPassword = "demo1234";
            }
        }

        [Fact]
        public void DeletedAccountIsLoggedOutAndCanNoLongerLogIn()
        {
            // Deleting only makes the seeded member inactive, as the finally block shows, so
            // setting IsActive back restores the login for later tests.
            try
            {
                OpenMyAccount();
                app.Tap("Delete my account");
                Assert.Contains("Your account has been deleted.", app.Tap("button \"Delete my account\""));
                app.Device.Do("answer cancel");
                app.Tap("\"Log in\"");
                Assert.Contains("Your e-mail address or password is incorrect.", app.LogIn());
            }
            finally
            {
                app.Demo.IsActive = true;
            }
        }

        [Fact]
        public void MistakesTheFormsCheckAreRefusedWithTheirOwnMessages()
        {
            app.Start();
            app.Tap("\"Sign up\"");
            // Each refusal leaves an alert open, which is cancelled before the next try. The
            // checks, in order: all fields empty, an address with no @, and abc12, one character
            // short of the six required.
            Assert.Contains("Please fill in all the fields.", app.Tap("button \"Register\""));
            app.Device.Do("answer cancel");
            Assert.Contains("Please enter a valid e-mail address.", Register("newfan", "newfan.example.com", "secret99"));
            app.Device.Do("answer cancel");
            Assert.Contains("Your password must be at least 6 characters long.", Register("newfan", "newfan@example.com", "abc12"));
            app.Device.Do("answer cancel");

            app.Tap("Log in");
            // The login form refuses empty fields with its own message, before any wrong password
            // is tried.
            Assert.Contains("Please enter your e-mail address and password.", app.Tap("button \"Log in\""));
            app.Device.Do("answer cancel");
            Assert.Contains("Your e-mail address or password is incorrect.", app.LogIn("demo", "wrong99"));
        }
    }
}
