/*
 * Lets a signed-in user change their password. The update handler checks the three entries locally
 * before calling the server. If the server reports success, it clears the stored session values
 * and closes the page. Each entry's text-changed handler drops the newest character when it falls
 * outside the allowed set. The cancel handler leaves without sending anything.
 */
using jalraren.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewPasswordPage : ContentPage
    {
        /// <summary>
        /// Holds the profile object passed in by the caller.
        /// </summary>
        RootMyInformation Information { get; set; }
        public NewPasswordPage(RootMyInformation rootMyInformation)
        {
            Information = new RootMyInformation();
            Information = rootMyInformation;

            InitializeComponent();
        }

        /// <summary>
        /// Goes back one page without sending anything to the server.
        /// </summary>
        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void btnUpdate_Clicked(object sender, EventArgs e)
        {
            // Null counts as empty, and both raw and trimmed values are compared, so "abc123 " as
            // old and "abc123" as new is rejected as unchanged.
            if (txtlastPass.Text == txtPassword.Text || (txtlastPass.Text ?? string.Empty).Trim() == (txtPassword.Text ?? string.Empty).Trim())
            {
                await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.SIFRE_FARKLI, jalraren.Resources.AppResources.KAPAT);
            }
            else if(txtPasswordRepeat.Text == null)
            {
                await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.SIFRE_UYUSMAMA_HATA, jalraren.Resources.AppResources.KAPAT);
            }
            else if (txtPassword.Text.Trim() != txtPasswordRepeat.Text.Trim())
            {
                await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.SIFRE_UYUSMAMA_HATA, jalraren.Resources.AppResources.KAPAT);
            }
            else if (txtPassword.Text.Trim().Length < 6)
            {
                await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.SIFRE_KARAKTER_HATA, jalraren.Resources.AppResources.KAPAT);
            }
            else
            {
                try
                {
                    var client = new HttpClient();
                    // A missing "UserToken" entry throws here, inside the try, and ends in the
                    // generic error alert.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                    // Escaping each value keeps characters such as & or # in a password from
                    // breaking the query string.
                    var result = await client.GetStringAsync("https://api.example/api/Users/UpdatePassword?lastPassword=" + Uri.EscapeDataString(txtlastPass.Text) + "&password=" + Uri.EscapeDataString(txtPassword.Text));
                    var deserializedMyInformation = JsonConvert.DeserializeObject<RootMyInformation>(result);

                    // The server's own error text is shown when it reports failure.
                    if (!deserializedMyInformation.ProcessResult)
                    {
                        await DisplayAlert(jalraren.Resources.AppResources.HATA, deserializedMyInformation.ErrorMessage, jalraren.Resources.AppResources.KAPAT);
                    }
                    else
                    {
                        // On success, the token, id, email and stored password are all removed,
                        // and then saved to persistent storage.
                        Application.Current.Properties.Remove("UserToken");
                        Application.Current.Properties.Remove("UserId");
                        Application.Current.Properties.Remove("UserEmail");
                        Application.Current.Properties.Remove("UserPass");

                        await Application.Current.SavePropertiesAsync();

                        await Navigation.PopModalAsync();
                    }
                }
                catch (Exception)
                {
                    await DisplayAlert(jalraren.Resources.AppResources.HATA, jalraren.Resources.AppResources.KAYIT_HATA, jalraren.Resources.AppResources.KAPAT);
                }
            }
        }

        private void txtlastPass_TextChanged(object sender, TextChangedEventArgs e)
        {
            var valid = true;
            var newtextValue = e.NewTextValue;
            // Each pass overwrites valid, so the result comes from the last character, which is
            // usually the one just typed.
            for (int i = 0; i < newtextValue.Length; i++)
            {
                // Each one-character string matches if it is printable ASCII from ! to ~, one of
                // the listed Turkish letters, or whitespace.
                valid = Regex.IsMatch(newtextValue[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }
            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = valid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
        }

        /// <summary>
        /// Uses the same rule as the handler for the old-password entry.
        /// </summary>
        private void txtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            var valid = true;
            var newtextValue = e.NewTextValue;
            for (int i = 0; i < newtextValue.Length; i++)
            {
                valid = Regex.IsMatch(newtextValue[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }
            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = valid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
        }

        /// <summary>
        /// Uses the same rule as the handler for the old-password entry.
        /// </summary>
        private void txtPasswordRepeat_TextChanged(object sender, TextChangedEventArgs e)
        {
            var valid = true;
            var newtextValue = e.NewTextValue;
            for (int i = 0; i < newtextValue.Length; i++)
            {
                valid = Regex.IsMatch(newtextValue[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");
            }
            if (e.NewTextValue.Length > 0)
                ((Entry)sender).Text = valid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);
        }
    }
}
