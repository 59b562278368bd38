/*
 * Shows a match in an embedded web view and lets the user toggle it between a betting-odds page
 * and a tracker page from the same site. The two-argument constructor stores both codes and opens
 * the odds page. Each button handler swaps the web view's URL and highlights whichever button is
 * now active.
 */
using jalraren.Models.IddaaProgram;
using jalraren.Resources;
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IddaaDetailPage : ContentPage
    {
        IddaaDetailView viewModel;
        public string myMatchCode = "";
        public string IddaaICode = "";

        /// <summary>
        /// Leaves both codes empty, so either button loads a URL ending in an empty MatchCode.
        /// </summary>
        public IddaaDetailPage()
        {
            InitializeComponent();
           this.Title = AppResources.ISTATISTIKLER;

            MyArrayIddaaProg iddaaProgData = new MyArrayIddaaProg();
            iddaaProgData.HomeName = "";
            iddaaProgData.AwayName = "";
        }

        public IddaaDetailPage(string MatchCode,string IddaaCode)
        {
            InitializeComponent();

            // MatchCode needs at least three colon-separated parts, or dizi[2] throws; "a:b:c"
            // yields "c".
            string[] dizi = MatchCode.Split(':');
            myMatchCode = dizi[2];
            IddaaICode = IddaaCode;
            // Opening on the odds page matches the button that handler highlights.
            vwDetail.Source = "https://www.sportsdata.example/bulten/IddaaOdd.aspx?MatchCode=" + IddaaICode;
            this.Title = AppResources.IDDAA_ORAN;
        }

        private void btniddaWeb_Clicked(object sender, System.EventArgs e)
        {
            vwDetail.Source = "https://www.sportsdata.example/bulten/IddaaOdd.aspx?MatchCode=" + IddaaICode;
            btniddaWeb.BackgroundColor = Color.FromHex("#353b48");
            btnSimulateStat.BackgroundColor = Color.FromHex("#101010");
        }

        private void btnSimulateStat_Clicked(object sender, System.EventArgs e)
        {
            // The tracker takes the parsed segment, while the odds page uses IddaaCode unchanged.
            vwDetail.Source = "https://www.sportsdata.example/bulten/TrackerPage.aspx?MatchCode=" + myMatchCode;
            btniddaWeb.BackgroundColor = Color.FromHex("#101010");
            btnSimulateStat.BackgroundColor = Color.FromHex("#353b48");
        }
    }
}
