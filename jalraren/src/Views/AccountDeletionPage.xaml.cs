/*
 * Deactivates the signed-in user's account from a modal page: the button handler reads the stored
 * bearer token, sends the user's comment to the deactivation endpoint and parses the JSON reply
 * into RootDeactiveUser. A confirmation alert is shown whenever a reply parses, but the stored
 * token and user ID are removed and the page closed only when the reply's IsActive flag is true.
 * Tapping the support label opens a mail link to that label's text.
 */
using static jalraren.Models.DeactiveUserItems;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDeletionPage : ContentPage
    {
        public AccountDeletionPage()
        {
            InitializeComponent();
        }
        private RootDeactiveUser deactivationResult { get; set; }
        private int userid { get; set; } = 0;
        private async void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A missing UserToken key throws, which the outer empty catch swallows, so the tap
                // silently does nothing.
                if (Application.Current.Properties["UserToken"] != null)
                {
                    try
                    {
                        // An empty or blank comment box sends this fixed default instead of an
                        // empty query value.
                        string commentValue = "BOS";
                        if (!string.IsNullOrEmpty(dtDeleteComment.Text))
                        {
                            commentValue = dtDeleteComment.Text;
                        }

                        var client = new HttpClient
                        {
                            DefaultRequestHeaders =
                                    {
                                        Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                                    }
                        };
                        // The comment is escaped so reserved characters survive the query string,
                        // e.g. "a&b" is sent as "a%26b".
                        var response = await client.GetStringAsync("https://api.example/api/Users/DeactiveMyAccount?userComment=" + Uri.EscapeDataString(commentValue));
                        deactivationResult = JsonConvert.DeserializeObject<RootDeactiveUser>(response);
                        if (deactivationResult != null)
                        {
                            await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.DELETEDACC, jalraren.Resources.AppResources.TAMAM);
                            // Sign-out and closing happen only on this branch; otherwise the alert
                            // is shown and the page stays open.
                            if (deactivationResult.Value.IsActive == true)
                            {
                                Application.Current.Properties.Remove("UserToken");
                                Application.Current.Properties.Remove("UserId");
                                // Removals are only written to storage by this save, so skipping
                                // it would restore the session on the next launch.
                                await Application.Current.SavePropertiesAsync();
                                await Navigation.PopModalAsync();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // On failure the user is shown the error, then the page closes without signing out.
                        await DisplayAlert(jalraren.Resources.AppResources.UYARI, ex.Message, jalraren.Resources.AppResources.TAMAM);
                        await Navigation.PopModalAsync();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var address = (sender as Label).Text;
            await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.DESTEK_MAIL_UYARI, jalraren.Resources.AppResources.TAMAM);
            // The mail link opens only after the alert above is dismissed.
            Device.OpenUri(new Uri("mailto:" + address));
        }
    }
}
