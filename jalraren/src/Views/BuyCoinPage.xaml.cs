/*
 * Lists the coin packages and the user's balance, and starts a payment for a tapped package.
 * GetPacks runs once from the constructor and GetBalance on every appearance; both are async void
 * with empty catches, so a failed request leaves the previous list or text in place. A tap stores
 * the package in selectedpack and opens PaymentOptionsPopup, whose datachanged value decides the
 * next step. The card payment page gets the package, the user id and the balance id GetBalance
 * last stored.
 */
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static jalraren.Models.UserModel;

namespace jalraren.Views
{
    /// <summary>
    /// The coin shop: the balance and the coin packages (Balance/GetGamePacks). A package opens the
    /// payment choice (PaymentOptionsPopup); a card opens CreditCardPaymentPage for it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyCoinPage : ContentPage
    {
        int userid;
        /// <summary>
        /// Id of the user's balance record, set by GetBalance and 0 until a balance has been read;
        /// passed on to the card payment page.
        /// </summary>
        int balanceid;
        /// <summary>
        /// The package of the last tap; Popup_datachanged reads it when the popup answers.
        /// </summary>
        ValueGamePack selectedpack;

        public BuyCoinPage(int userid)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            this.userid = userid;
            GetPacks();
        }

        /// <summary>
        /// The balance is read on every appearance, so it is current after a payment.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GetBalance();
        }

        async void GetPacks()
        {
            try
            {
                HttpClient client = new HttpClient();
                var packs = JsonConvert.DeserializeObject<RootGamePack>(await client.GetStringAsync("https://api.matchpicks.example/api/Balance/GetGamePacks"));
                if (packs != null && packs.Value != null)
                {
                    packlist.ItemsSource = packs.Value;
                }
            }
            catch (Exception)
            {
            }
        }

        async void GetBalance()
        {
            try
            {
                HttpClient client = new HttpClient();
                // Needs a UserToken in the application properties; without it the indexer throws
                // and the balance text stays as it was.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var balance = JsonConvert.DeserializeObject<RootUserBalance>(await client.GetStringAsync("https://api.matchpicks.example/api/Balance/GetUserBalance"));
                if (balance != null && balance.Value != null)
                {
                    balanceid = balance.Value.Id;
                    // Shown as a whole number: Convert.ToInt32 rounds a decimal to the nearest
                    // integer with halves to even, so 12.5 shows as 12 and 13.5 as 14.
                    bakiye.Text = AppResources.BAKIYE + " : " + Convert.ToInt32(balance.Value.Amount).ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            selectedpack = (ValueGamePack)((BindableObject)sender).BindingContext;
            var popup = new PaymentOptionsPopup();
            // Each tap creates a new popup, so this handler is attached once per popup.
            popup.datachanged += Popup_datachanged;
            await PopupNavigation.Instance.PushAsync(popup, true);
        }

        /// <summary>
        /// 1 is the card payment; 2 (Google/Apple Pay) has no payment behind it, so it is refused;
        /// 0 closed the popup.
        /// </summary>
        private async void Popup_datachanged(object sender, int e)
        {
            switch (e)
            {
                case 1:
                    await Navigation.PushAsync(new CreditCardPaymentPage(selectedpack, userid, balanceid));
                    break;
                case 2:
                    await DisplayAlert(AppResources.UYARI, AppResources.ODEME_HATA_MESAJ, AppResources.TAMAM);
                    break;
            }
        }
    }
}
