/*
 * Shows a payment-method popup and reports the user's choice to subscribers of datachanged as a
 * code: 1 and 2 from the two tap handlers, 0 when the popup is dismissed by a background tap or
 * the back button. Every path acts only while viewmodel.Run is false, calls Start, raises the
 * event, then pops the popup. OnAppearing calls Stop each time the page shows.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentOptionsPopup : PopupPage
    {
        /// <summary>
        /// Receives the choice code 0, 1 or 2.
        /// </summary>
        public event EventHandler<int> datachanged;
        private ViewModels.LoadingViewModelcs viewmodel { get; set; }
        public PaymentOptionsPopup()
        {
            InitializeComponent();
            viewmodel = new ViewModels.LoadingViewModelcs();
            // On any other platform these labels and images keep whatever the XAML sets.
            if (Device.RuntimePlatform == "Android")
            {
                CreditText.Text = jalraren.Resources.AppResources.ODEME_KREDI;
                CreditImage.Source = "credit_card_icon.png";

                PayText.Text = "Google " + jalraren.Resources.AppResources.ODEME_MOBIL;
                PayImage.Source = "google_pay_icon.png";
            }
            if (Device.RuntimePlatform == "iOS")
            {
                CreditText.Text = jalraren.Resources.AppResources.ODEME_KREDI;
                CreditImage.Source = "credit_card_icon.png";

                PayText.Text = "Apple " + jalraren.Resources.AppResources.ODEME_MOBIL;
                PayImage.Source = "apple_pay_icon.png";
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Calls Stop each time the page shows, so the Run check in the handlers is evaluated
            // afresh for this showing.
            viewmodel.Stop();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!viewmodel.Run)
            {
                viewmodel.Start();
                datachanged?.Invoke(sender, 1);
                // The event is raised before the pop starts, and PopAsync is not awaited.
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            if (!viewmodel.Run)
            {
                viewmodel.Start();
                datachanged?.Invoke(sender,2);
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
        }

        protected override bool OnBackgroundClicked()
        {
            if (!viewmodel.Run)
            {
                viewmodel.Start();
                // No tapped control exists here, so a new object is passed as sender.
                datachanged?.Invoke(new object(), 0);
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
            // Returning false leaves closing to the PopAsync above.
            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            if (!viewmodel.Run)
            {
                viewmodel.Start();
                datachanged?.Invoke(new object(), 0);
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
            // Returning true marks the press as handled; the popup closes only through the PopAsync above.
            return true;
        }
    }
}
