/*
 * Implements a login screen that fills in the email and password saved in the app's property store
 * and posts them as a password-grant form to the token endpoint. On success the access token is
 * stored under "UserToken" and the modal is closed. The text-change handlers strip a newly typed
 * character that falls outside the allowed set. Other buttons swap this modal for the register or
 * forgotten-password page.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            IsBusy = false;
            Title = AppResources.UYE_GIRIS;
            // The connectivity alert is only shown; construction goes on and the page still opens.
            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert(AppResources.UYARI, AppResources.INTERNET_UYARI, AppResources.TAMAM);

            }
            // A stored value is copied into an entry only when its key exists and the value is
            // non-null.
            if (Application.Current.Properties.ContainsKey("UserEmail"))
            {
                if (Application.Current.Properties["UserEmail"] != null)
                {
                    dtLEMail.Text = Application.Current.Properties["UserEmail"].ToString();
                }
            }
            if (Application.Current.Properties.ContainsKey("UserPass"))
            {
                if (Application.Current.Properties["UserPass"] != null)
                {
                    dtLPassword.Text = Application.Current.Properties["UserPass"].ToString();
                }
            }
        }

        /// <summary>
        /// Returns true when MailAddress can parse the string and false on FormatException; other
        /// exceptions from the MailAddress constructor are not caught.
        /// </summary>
        public bool IsValid(string emailaddress)
        {
            try
            {
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private async void btnLogin_Clicked(object sender, EventArgs e)
        {

            // Both entries must be non-empty; the alert offers two buttons, but the method returns
            // whichever one is pressed.
            if (String.IsNullOrEmpty(dtLEMail.Text) || String.IsNullOrEmpty(dtLPassword.Text) || dtLEMail.Text == "" || dtLPassword.Text == "")
            {
                await DisplayAlert(AppResources.UYARI, AppResources.EPOSTA_GIR, AppResources.TAMAM, AppResources.VAZGEC);
                return;
            }

            // The button stays disabled while the request runs, which blocks repeated taps, and is
            // re-enabled after both success and failure.
            btnLogin.IsEnabled = false;


            try
            {
                HttpClient httpClient = new HttpClient
                {
                    BaseAddress = new Uri("https://api.newsportal.example")
                };
                // The form has the shape of an OAuth password grant: username, password and
                // grant_type=password.
                var loginForm = new FormUrlEncodedContent(new[]
                        {
                            new System.Collections.Generic.KeyValuePair<string, string>("username", dtLEMail.Text),
                            new System.Collections.Generic.KeyValuePair<string, string>("password", dtLPassword.Text),
                            new System.Collections.Generic.KeyValuePair<string, string>("grant_type", "password")
                        });

                var response = await httpClient.PostAsync("/token", loginForm);


                // The body is parsed without checking the HTTP status, so a failed login is
                // recognised only by a missing access_token.
                TokenResponseModel tokenModel = JsonConvert.DeserializeObject<TokenResponseModel>(await response.Content.ReadAsStringAsync());

                if (tokenModel.access_token != null)
                {
                    Application.Current.Properties["UserToken"] = tokenModel.access_token;

                    // With remember-me checked, only the email is kept and any stored "UserPass"
                    // entry is removed.
                    if (rememberme.IsChecked)
                    {
                        Application.Current.Properties["UserEmail"] = dtLEMail.Text;
                        Application.Current.Properties.Remove("UserPass");
                    }

                    // Saving writes the token and any email change to the persistent property
                    // store before the modal closes.
                    await Application.Current.SavePropertiesAsync();

                    Navigation.PopModalAsync();
                }
                else
                {
                    await DisplayAlert(AppResources.HATA, AppResources.EPOSTA_SIFRE_HATA, AppResources.TAMAM);
                }

            }
            catch (Exception ex)
            {
                await DisplayAlert(AppResources.HATA, AppResources.EPOSTA_SIFRE_HATA, AppResources.TAMAM);
            }

            btnLogin.IsEnabled = true;


        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
        /// <summary>
        /// Closes this modal, then pushes RegisterPage inside a NavigationPage with a dark bar as a
        /// new modal.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            var navigationPage = new NavigationPage(new RegisterPage());
            navigationPage.BarBackgroundColor = Color.FromHex("#282828");
            Navigation.PushModalAsync(navigationPage);
        }

        /// <summary>
        /// Same swap as Button_Clicked, but it opens ForgetPasswordPage.
        /// </summary>
        private void Button_Clicked_1(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
            var navigationPage = new NavigationPage(new ForgetPasswordPage());
            navigationPage.BarBackgroundColor = Color.FromHex("#282828");
            Navigation.PushModalAsync(navigationPage);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Flips the remember-me checkbox, so a tap on the element this recognizer is attached
            // to also toggles it.
            rememberme.IsChecked = !rememberme.IsChecked;
            
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
  
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
        }

        private void dtLEMail_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;
            string text = e.NewTextValue;
            // A character passes if it is printable ASCII, one of the listed Turkish letters, or
            // whitespace; each pass overwrites isValid, so the last character decides the result.
            for (int i = 0; i < text.Length; i++)
            {
                isValid = Regex.IsMatch(text[i].ToString(), "^[!-~ğüşıöçĞÜŞİÖÇ]*\\s*$");
            }

            if (e.NewTextValue.Length > 0)
            {
                Entry entry = (Entry)sender;
                // Example: typing "é" after "ab" gives "abé"; the last character fails, so Text
                // becomes "ab", which raises TextChanged again and passes.
                entry.Text = isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
            }
        }

        private void dtLPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            bool isValid = true;
            string text = e.NewTextValue;
            for (int i = 0; i < text.Length; i++)
            {
                // Uses the same per-character rule as the email field.
                isValid = Regex.IsMatch(text[i].ToString(), "^[!-~ğüşıöçĞÜŞİÖÇ]*\\s*$");
            }

            if (e.NewTextValue.Length > 0)
            {
                Entry entry = (Entry)sender;
                // Only the newest character is removed, then the reassignment raises TextChanged
                // again and the shortened text is checked once more.
                entry.Text = isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
            }
        }
    }
}
