/*
 * Checks whether the signed-in user has accepted the game terms before letting them play. It sends
 * a bearer-authenticated GET to the game-terms endpoint and deserializes the JSON reply. If the
 * terms are accepted, it opens the game play page modally. Otherwise it asks the user to confirm
 * before opening the agreement page. A separate tap handler opens the language popup.
 */
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class ItemsPage : ContentPage
    {
        async void CheckAgreement()
        {
            try
            {
                // The token is read from Application.Current.Properties under "UserToken"; if that
                // key is absent, the indexer throws and the empty catch ends the method with no
                // message.
                HttpClient client = new HttpClient
                {
                    DefaultRequestHeaders =
                                    {
                                        Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                                    }
                };
                UserModel.RootUserGameTerms gameTerms = JsonConvert.DeserializeObject<UserModel.RootUserGameTerms>(await client.GetStringAsync("https://api.sportsnews.example/api/Game/GetGameTerm"));

                // A null Value and an Accepted value other than true both lead to the same prompt.
                if (gameTerms.Value != null)
                {
                    if (gameTerms.Value.Accepted == true)
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new GamePlayPage(Amount, userid)));
                    }
                    else
                    {
                        // DisplayAlert returns true only for the first button; the second closes
                        // the alert without navigating.
                        if (await Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT))
                        {
                            await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                        }
                    }

                }
                else
                {
                    if (await Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT))
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        private async void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // Shows the popup through the Rg.Plugins popup stack, not through page modal
            // navigation.
            await PopupNavigation.Instance.PushAsync(new LanguangePagePopup());
        }
    }
}
