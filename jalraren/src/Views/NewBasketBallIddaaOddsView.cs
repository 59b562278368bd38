using Xamarin.Forms;

namespace jalraren.Views
{
    /// <summary>
    /// The odds tab of a basketball match: the odds web page of the event. A StackLayout, as
    /// iddaafrm_Tapped reads iddaaframe's first child, which iddaabtn_Clicked makes this view.
    /// </summary>
    public class NewBasketBallIddaaOddsView : StackLayout
    {
        public NewBasketBallIddaaOddsView(string eventId, ScrollView scrollbar)
        {
            Children.Add(new WebView
            {
                HeightRequest = 600,
                Source = "https://sportsfeed.example/Iddaa/IddaaPage.aspx?MatchCode=" + eventId + "&Type=BASKETBALL"
            });
        }
    }
}
