/*
 * Shows a match's statistics and odds pages in a web view, with two buttons to switch between
 * them. The four-argument constructor stores the codes and flags that the click handlers later use
 * to build each page address, and it loads the tracker page first. Each handler replaces the web
 * view source and swaps the two button colours, so the button for the page on screen gets #353b48.
 * The parameterless constructor binds an empty view model and loads no page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json.Linq;
using jalraren.Models.GroupedMatchesModel;
using System.Net.Http;
using jalraren.ViewModels;
using jalraren.Models;
using jalraren.Services;
using Xamarin.Essentials;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatchDetailPage : ContentPage
    {

        /// <summary>
        /// Set as BindingContext only by the parameterless constructor.
        /// </summary>
        private MatchmodeldetailGroupedX viewModel;

        /// <summary>
        /// Holds the third colon-separated part of the match code, which btnSimulateStat_Clicked
        /// reuses to reload the tracker page.
        /// </summary>
        public string myMatchCode = "";
        public string IddaaType = "";
        public string IddaaICode = "";
        public string isIddaaLive = "";

        public MatchDetailPage()
        {
            InitializeComponent();

            Title = jalraren.Resources.AppResources.ISTATISTIKLER;

            MatchmodeldetailGroupedX wvmodel = new MatchmodeldetailGroupedX();
            wvmodel.awayName = "";

            viewModel = new MatchmodeldetailGroupedX();

            BindingContext = viewModel;

   
        }

        public MatchDetailPage(string MatchCode, string IddaaCode,  string type,string isLive)
        {
            InitializeComponent();

            Title = jalraren.Resources.AppResources.ISTATISTIKLER;

            isIddaaLive = isLive;



            // Without an odds code both buttons are hidden, and a null code becomes "" so
            // IddaaICode is never null.
            if (IddaaCode == "" || IddaaCode == null)
            {

                btniddaWeb.IsVisible = false;
                btnSimulateStat.IsVisible = false;
                Title = jalraren.Resources.AppResources.ISTATISTIKLER;

                IddaaCode = "";
            }

            IddaaICode = IddaaCode;
            IddaaType = type;

            if (isLive == "YES")
            {
                btniddaWeb.Text = jalraren.Resources.AppResources.CANLI_IDDAA;
            }

            // Expects at least three colon-separated parts, so "x:y:123" gives "123"; with fewer
            // parts, matchCodeArray[2] throws IndexOutOfRangeException.
            string[] matchCodeArray = MatchCode.Split(':');
            myMatchCode = matchCodeArray[2];
            vwDetail.Source = "https://www.matchstats.example/bulten/TrackerPage.aspx?MatchCode=" + matchCodeArray[2].ToString();
         

        }



        private void btniddaWeb_Clicked(object sender, EventArgs e)
        {


            // Only the exact string "NO" leaves out the Live parameter; any other value, including
            // the "" left by the parameterless constructor, appends Live=YES.
            if(isIddaaLive == "NO")
            {

                vwDetail.Source = "https://www.matchstats.example/bulten/IddaaOdd.aspx?MatchCode=" + IddaaICode + "&Type="+ IddaaType;
            }
            else
            {
                vwDetail.Source = "https://www.matchstats.example/bulten/IddaaOdd.aspx?MatchCode=" + IddaaICode + "&Type=" + IddaaType + "&Live=YES";
            }

     

            btniddaWeb.BackgroundColor = Color.FromHex("#353b48");
            btnSimulateStat.BackgroundColor = Color.FromHex("#101010");


        }

        private void btnSimulateStat_Clicked(object sender, EventArgs e)
        {

            vwDetail.Source = "https://www.matchstats.example/bulten/TrackerPage.aspx?MatchCode=" + myMatchCode; ;

            btniddaWeb.BackgroundColor = Color.FromHex("#101010");
            btnSimulateStat.BackgroundColor = Color.FromHex("#353b48");



        }

   
    }
}
