/*
 * Shows the game rules and, once the checkbox is ticked, records acceptance on the server, reads
 * the user's balance and opens the game. GetRules runs from the constructor without being awaited
 * and fills ruleslist only if the rules arrive; any error leaves it empty. The accept handler
 * posts the acceptance with the saved bearer token and stops with an alert unless the reply
 * reports Accepted. Only then does it close this modal and open GamePlayPage, either directly or
 * once the promotion popup closes.
 */
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static jalraren.Models.RulesModel;
using static jalraren.Models.UserModel;

namespace jalraren.Views
{
    /// <summary>
    /// The prediction game's terms (the game rules, Sss/Rules), shown modally when Game/GetGameTerm
    /// does not report them accepted. Accepting posts Game/AcceptGameTerm and then opens the game
    /// as the callers do: the promotion popup the first time, else GamePlayPage.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgreementPage : ContentPage
    {
        /// <summary>
        /// The user the acceptance is posted for and the game page is opened with.
        /// </summary>
        int userid;

        public AgreementPage(int userid)
        {
            InitializeComponent();
            this.userid = userid;
            GetRules();
        }

        /// <summary>
        /// async void, so the constructor cannot await it and the page shows before the rules
        /// arrive.
        /// </summary>
        async void GetRules()
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var data = JsonConvert.DeserializeObject<Root>(await client.GetStringAsync("https://api-jalraren.example/api/Sss/Rules/" + lang));
                if (data != null)
                {
                    ruleslist.ItemsSource = data.Value;
                }
            }
            catch (Exception) { }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Closes the terms without accepting them; nothing is posted.
            await Navigation.PopModalAsync();
        }

        private async void btnAccept_Clicked(object sender, EventArgs e)
        {
            if (!chkAccept.IsChecked)
            {
                await DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_HATA, AppResources.TAMAM);
                return;
            }
            try
            {
                HttpClient client = new HttpClient();
                // Reads the token saved in the application properties; a missing UserToken key
                // makes the indexer throw, which ends in the generic error alert.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var content = new StringContent(JsonConvert.SerializeObject(new UserGameTerms { UserId = userid, Accepted = true }), Encoding.UTF8, "application/json");
                var response = await client.PostAsync("https://api.matchpicks.example/api/Game/AcceptGameTerm", content);
                var terms = JsonConvert.DeserializeObject<RootUserGameTerms>(await response.Content.ReadAsStringAsync());
                // The server's ErrorMessage is shown when it has one, else the generic message;
                // the page stays open so the user can accept again.
                if (terms == null || terms.Value == null || !terms.Value.Accepted)
                {
                    await DisplayAlert(AppResources.UYARI, terms?.ErrorMessage ?? AppResources.HATA_MESAJ, AppResources.TAMAM);
                    return;
                }

                var balance = JsonConvert.DeserializeObject<RootUserBalance>(await client.GetStringAsync("https://api.matchpicks.example/api/Balance/GetUserBalance"));
                // A missing balance gives 0, so the game still opens.
                decimal amount = balance?.Value != null ? balance.Value.Amount : 0;

                await Navigation.PopModalAsync();
                // Only the key's presence is checked, never its value, so the promotion popup is
                // shown once.
                if (Application.Current.Properties.ContainsKey("PromotionWatch"))
                {
                    OpenGame(amount);
                }
                else
                {
                    var popup = new PromotionPagePopup();
                    // The game opens when the popup closes, with the balance read above captured
                    // by the lambda.
                    popup.ClosePage += (s, args) => OpenGame(amount);
                    await PopupNavigation.Instance.PushAsync(popup, true);
                    Application.Current.Properties["PromotionWatch"] = true.ToString();
                }
            }
            catch (Exception)
            {
                // A failure in the post, the parsing or the balance read ends here, with the page
                // left open.
                await DisplayAlert(AppResources.UYARI, AppResources.HATA_MESAJ, AppResources.TAMAM);
            }
        }

        /// <summary>
        /// The game page in its own modal navigation bar, coloured as the callers colour it.
        /// </summary>
        void OpenGame(decimal amount)
        {
            // Pushed through Application.Current.MainPage's navigation, as this page has already
            // been popped.
            var gamepage = new NavigationPage(new GamePlayPage(amount, userid));
            gamepage.BarBackgroundColor = Color.FromHex("#111113");
            gamepage.BarTextColor = Color.White;
            Application.Current.MainPage.Navigation.PushModalAsync(gamepage);
        }
    }
}
