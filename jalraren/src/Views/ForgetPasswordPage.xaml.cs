/*
 * Requests a password reminder from a web API for an entered email address, on a page that is
 * closed when the request succeeds. The entry's TextChanged handler filters typed characters. The
 * button handler checks that the text parses as a MailAddress, and only then calls
 * getMyInformation. That method disables the button during the GET request, then either shows a
 * success alert and pops the modal page or shows the server's error message.
 */
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Net.Http;
using System.Net.Mail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPasswordPage : ContentPage
    {
        public ForgetPasswordPage()
        {
            InitializeComponent();
            Title = AppResources.SIFRE_HATIRLAT;
            // Connectivity is checked only at construction; a later network failure surfaces as an
            // exception inside getMyInformation.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert(AppResources.UYARI, AppResources.INTERNET_UYARI, AppResources.TAMAM);
            }
        }
        public bool IsValid(string emailaddress)
        {
            try
            {
                // The MailAddress constructor throws FormatException for malformed text and
                // ArgumentException for null or empty text; the parsed object is not used.
                MailAddress m = new MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private async void getMyInformation(string email)
        {
            try
            {
                // Disabled before the request so repeated taps cannot start overlapping calls;
                // both the normal path and the catch re-enable it.
                btnForgetPassword.IsEnabled = false;
                HttpClient client = new HttpClient();
                var response = await client.GetStringAsync("https://api-service.example/api/Users/RememberPasswordV2?Email=" + Uri.EscapeDataString(email) + "");
                var forgetMyInfo = JsonConvert.DeserializeObject<ForgetPasswordModel.RootForget>(response);
                if (forgetMyInfo != null)
                {
                    // A null ErrorCode means success; otherwise the server-supplied ErrorMessage
                    // is shown.
                    if (forgetMyInfo.ErrorCode == null)
                    {
                        DisplayAlert(AppResources.SIFRE_GONDER, AppResources.KULLANICI_BILGI_GONDER, AppResources.TAMAM);
                        Navigation.PopModalAsync();
                    }
                    else
                    {
                        DisplayAlert(AppResources.UYARI, forgetMyInfo.ErrorMessage, AppResources.TAMAM);
                    }
                }
                else
                {
                    // Reached when the response body deserializes to null, such as a literal JSON
                    // null.
                    DisplayAlert(AppResources.HATA, AppResources.KULLANICI_BULUNAMADI, AppResources.TAMAM);
                }
                btnForgetPassword.IsEnabled = true;
            }
            catch (Exception)
            {
                // Network and JSON failures show no alert; only the button is made usable again.
                btnForgetPassword.IsEnabled = true;
            }
            finally
            {
                IsBusy = false;
            }

        }

        private void btnForgetPassword_Clicked(object sender, EventArgs e)
        {
            if (IsValid(dtFPhone.Text))
            {
                getMyInformation(dtFPhone.Text);
            }
            else
            {
                DisplayAlert(AppResources.UYARI, AppResources.KONTROL_EPOSTA, AppResources.TAMAM);
            }
        }
        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void dtFPhone_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            bool isValid = true;

            string smsEmail = e.NewTextValue;
            for (int i = 0; i < smsEmail.Length; i++)
            {
                // The pattern admits printable ASCII from ! to ~, the listed Turkish letters and
                // trailing whitespace.
                isValid = System.Text.RegularExpressions.Regex.IsMatch(smsEmail[i].ToString(), "^[!-~ğüşıöçĞÜŞİÖÇ]*\\s*$");
            }
            // On a failed check the last character of the new text is removed, and assigning Text
            // raises TextChanged again with the shortened value.
            if (e.NewTextValue.Length > 0)
            {
                ((Entry)sender).Text = isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
            }
        }
    }
}
