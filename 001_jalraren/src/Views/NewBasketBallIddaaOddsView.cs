using Xamarin.Forms;

namespace jalraren.Views
{
    /// <summary>
    /// The odds tab of a basketball match: the odds web page of the event.
    /// </summary>
    public class NewBasketBallIddaaOddsView : ContentView
    {
        public NewBasketBallIddaaOddsView(string eventId, ScrollView scrollbar)
        {
            Content = new WebView
            {
                HeightRequest = 600,
                Source = "https://sportsfeed.example/Iddaa/IddaaPage.aspx?MatchCode=" + eventId + "&Type=BASKETBALL"
            };
        }
    }
}
