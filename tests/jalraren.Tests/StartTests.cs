using Xunit;

namespace jalraren.Tests
{
    /// <summary>A: the start, the shell and the home screen.</summary>
    [Collection("app")]
    public class StartTests
    {
        readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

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
    }
}
