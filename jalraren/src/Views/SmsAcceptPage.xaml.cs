/*
 * Creates a six-digit code when the page is built, asks a web service to text it to the given
 * phone number, then checks what the user types against the code held in SmsKod. A "YES" reply
 * moves focus to the entry field, while any other reply shows an alert and closes the modal. On a
 * match, a second request activates the number. An "OK" reply then pops to the root and closes the
 * modal.
 */
using jalraren.Resources;
using System;
using System.Net.Http;
using System.Security.Cryptography;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmsAcceptPage : ContentPage
    {
        public string SmsKod = "";
        public string xPhoneNumber = "";
        public SmsAcceptPage(string phoneNumber)
        {
            InitializeComponent();
            xPhoneNumber = phoneNumber;

            Title = AppResources.SMS_ONAY;
            // The code is stored before sending so that btnSmsCheck_Clicked compares against the
            // same value the service was given.
            SmsKod = CreateRandomSmsPassword();
            SendSmsActivation(xPhoneNumber, SmsKod);
        }

        public string CreateRandomSmsPassword()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // The remainder runs from 0 to 888887, so the result is always six digits from
                // 111111 to 999998. For example, 1000000 % 888888 = 111112 gives 222223.
                var myRandomNo = 111111 + (int)(BitConverter.ToUInt32(bytes, 0) % 888888u);

                return myRandomNo.ToString();
            }
        }

        public async void SendSmsActivation(string phone, String password)
        {
            // IsBusy is cleared only in the catch block, so it stays set after a successful reply.
            IsBusy = true;

            HttpClient client = new HttpClient();
            string results;
            try
            {
                results = await client.GetStringAsync("https://api.sportsnews.example/api/Users/ActivateMember?liner=" + phone + "&typer=" + password);
            }
            catch (Exception)
            {
                IsBusy = false;
                DisplayAlert(AppResources.HATA, AppResources.HATALI_GIRIS, AppResources.TAMAM);
                return;
            }


            if (results != null)
            {

                // The quotes are part of the compared text because the reply arrives as a
                // JSON-encoded string.
                if (results.ToString() == "\"YES\"")
                {
                    dtSmsPassword.Focus();
                }
                else
                {
                    DisplayAlert(AppResources.HATA, AppResources.KONTROL_TEL_NO, AppResources.TAMAM);
                    Navigation.PopModalAsync();
                }

            }
        }

        void ToolbarItem_Clicked(object sender, EventArgs e)
        {


        }

        void smsToolbar_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private async void btnSmsCheck_Clicked(object sender, EventArgs e)
        {
            // This is an exact, case-sensitive match, so surrounding spaces make it fail.
            if (dtSmsPassword.Text == SmsKod)
            {
                // The button stays disabled during the request. Only an exception re-enables it,
                // so a reply other than "OK" leaves it disabled.
                btnSmsCheck.IsEnabled = false;
                HttpClient client = new HttpClient();
                string results;
                try
                {
                    results = await client.GetStringAsync("https://api.sportsnews.example/api/Users/ActivateSMSMember?Member=" + xPhoneNumber);
                }
                catch (Exception)
                {
                    btnSmsCheck.IsEnabled = true;
                    DisplayAlert(AppResources.HATA, AppResources.HATALI_GIRIS, AppResources.TAMAM);
                    return;
                }


                if (results != null)
                {

                    if (results.ToString() == "\"OK\"")
                    {
                        DisplayAlert(AppResources.ONAYLANDI, AppResources.ONAYLANDI_GIRIS, AppResources.TAMAM);
                       
                        Navigation.PopToRootAsync();
                        Navigation.PopModalAsync();
                    }
                    else
                    {
                        DisplayAlert(AppResources.HATA, AppResources.HATALI_GIRIS, AppResources.TAMAM);
                    }

                }

            }
            else
            {
                DisplayAlert(AppResources.HATA, AppResources.YANLIS_SIFRE, AppResources.TAMAM);
            }


        }
    }
}
