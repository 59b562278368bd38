/*
 * Points the page's vwTracker at a fixed web address when the page is constructed.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class LiveMatchTrackerPage : ContentPage
    {
        public LiveMatchTrackerPage()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which assigns vwTracker from the XAML.
            vwTracker.Source = "http://www.livescores.example";


        }
    }
}
