/*
 * Privacy policy page: it takes its title from localized resources, one button opens the policy
 * web page in the browser, and another navigates back through the app's root page to menu entry 0.
 */
using System;
using Xamarin.Forms;
using Xamarin.Essentials;
using jalraren.Resources;
namespace jalraren.Views
{
    public partial class PrivacyPolicyPage : ContentPage
    {
        /// <summary>
        /// Evaluated on each access; yields null when the app's main page is not a MainPage.
        /// </summary>
        private MainPage RootPage { get => Application.Current.MainPage as MainPage; }
        public PrivacyPolicyPage()
        {
            InitializeComponent();
            Title = AppResources.GIZLILIK_SOZLESMESI;
        }
        [Obsolete]
        void Button_Clicked(object sender, System.EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.sample-news.example/gizlilik-sozlesmesi/"));
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
           
            // Awaited so navigation finishes inside this handler.
            await RootPage.NavigateFromMenu(0);
           
        }
    }
}
