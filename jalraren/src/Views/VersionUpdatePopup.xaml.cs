/*
 * Shows an update popup that can't be closed by tapping outside it or pressing back; its button
 * opens the store page for the running platform.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VersionUpdatePopup : PopupPage
    {
        public VersionUpdatePopup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returning false keeps the popup open on taps outside it.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }
        /// <summary>
        /// Returning true consumes the back press, so the popup stays.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            string storeUrl = "";

            switch (Device.RuntimePlatform)
            {
                case "Android":
                    // The Play Store link uses the app's package name.
                    storeUrl = "https://play.google.com/store/apps/details?id=" + App.PackageName;
                    break;

                case "iOS":
                    storeUrl = "https://apps.apple.com/us/app/idYOUR_APP_ID#?platform=iphone";
                    break;
            }
            Device.OpenUri(new Uri(storeUrl));
        }
    }
}
