/*
 * Adds a betting-odds tab to the main tab view, backed by a web page whose address and title
 * depend on whether the odds are live, and runs a 45-second timer that repeatedly refreshes the
 * event summary until timerstate reports a running state.
 */
using jalraren.Resources;
using jalraren.ViewModels;
using jalraren.Views;
using Rg.Plugins.Popup.Extensions;
using System;
using Xam.Plugin.TabView;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouruselViewTest : ContentPage
    {
        private async void InitializeCarousel()
        {
            try
            {
                // Any IsIddaaLive value other than "NO" or null, such as "YES", appends
                // "&Live=YES" to the page address.
                var iddaaWebview = new WebView
                {
                    Source = new UrlWebViewSource
                    {
                        Url = (IsIddaaLive == "NO" || IsIddaaLive == null) ?
                        "https://media.example/Iddaa/IddaaPage.aspx?MatchCode=" + IddaaCodes + "&Type=" + IddaaType :
                        "https://media.example/Iddaa/IddaaPage.aspx?MatchCode=" + IddaaCodes + "&Type=" + IddaaType + "&Live=YES"
                    }
                };

                // The title uses the same live test as the URL, so the tab label always matches
                // the page it shows.
                var iddaaTab = new TabItem((IsIddaaLive == "NO" || IsIddaaLive == null) ? AppResources.IDDAA : AppResources.CANLI_IDDAA, iddaaWebview);
                scPuan.IsVisible = true;
                tabviewMain.AddTab(iddaaTab);

            }
            catch (Exception ex)
            {
            }


        }
        private async void Timer()
        {
            try
            {
                // Device.StartTimer keeps calling bck every 45 seconds for as long as bck returns
                // true.
                Device.StartTimer(TimeSpan.FromSeconds(45), bck);
            }
            catch (Exception e)
            {

            }
        }
        private bool bck()
        {
            // Returning false stops this timer for good; only another call to Timer starts polling
            // again.
            if (timerstate == "run" || timerstate == "running") return false;
            else
                ExecuteEventSummaryCommand(eventId);
            return true;
        }
    }
}
