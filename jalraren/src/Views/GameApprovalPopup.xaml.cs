/*
 * Shows a modal confirmation of a prediction request's picks and sends them to the PlayGame
 * endpoint. The constructor pairs each pick in tahminlist.Matches with its match name from
 * listitem and binds the rows to GameList. Both submit handlers post the same request object as
 * JSON with the stored bearer token; they differ only in the GameType they set (2 to save, 1 to
 * play, which can fall back to 2 after a refusal). The view model's Run flag stops a second
 * submission while one is running. After a server success, DateSended is raised with the GameType
 * that was sent, and the popup closes itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Models.GameModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Rg.Plugins.Popup.Pages;
using Newtonsoft.Json;
using System.Globalization;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameApprovalPopup : PopupPage
    {
        /// <summary>
        /// Subscribers receive the GameType of the accepted request: 1 for a play, 2 for a save.
        /// </summary>
        public event EventHandler<int> DateSended;

        /// <summary>
        /// Drives popupLoadingView; while Run is true, taps on either submit button do nothing.
        /// </summary>
        LoadingViewModelcs viewmodel { get; set; }
        /// <summary>
        /// The handlers change GameType on this instance in place, so the caller's object keeps the
        /// last value sent.
        /// </summary>
        jalraren.Models.GameModel.GameRequest tahminlist;
        /// <summary>
        /// Lookup source for match names, matched to picks by Id.
        /// </summary>
        ObservableCollection<jalraren.Models.GameModel.GameMatches> listitem;
        /// <summary>
        /// One display row for GameList: a pick's result label and the name of its match.
        /// </summary>
        class Matches
        {
            public string Choice { get; set; }
            public string MatchName { get; set; }
        }
        ObservableCollection<Matches> newlistitem;
        public GameApprovalPopup(jalraren.Models.GameModel.GameRequest tahminlist, ObservableCollection<jalraren.Models.GameModel.GameMatches> listitem)
        {
            InitializeComponent();
            this.tahminlist = tahminlist;
            this.listitem = listitem;
            newlistitem = new ObservableCollection<Matches>();
            // Rows follow the order of tahminlist.Matches.
            foreach (var item in tahminlist.Matches)
            {
                // The name comes from the first listitem entry whose Id equals the pick's MatchId.
                // A Choice of 0 is shown as the resource prefix plus "X"; a Choice of 1 is shown
                // as the prefix plus "1".
                newlistitem.Add(new Matches() { MatchName = listitem.Where(x => x.Id == item.MatchId).FirstOrDefault().MatchName, Choice = AppResources.MS_MAC_SONUCU + (item.Choice == 0 ? "X" : item.Choice.ToString()) });
            }
            GameList.ItemsSource = newlistitem;

            viewmodel = new LoadingViewModelcs();
            popupLoadingView.BindingContext = viewmodel;
        }
        void SetUI()
        {
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {

            }
            if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {

            }
            if (CultureInfo.CurrentUICulture.Name == "en-GB")
            {

            }
            if (CultureInfo.CurrentUICulture.Name == "ar-SA")
            {

            }
        }
        /// <summary>
        /// Returning false keeps the popup open when the area outside it is tapped.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            return false;
        }
        protected override bool OnBackButtonPressed()
        {
            return false;
        }
        /// <summary>
        /// Closes the popup without sending anything, so DateSended is not raised.
        /// </summary>
        private void Button_Clicked(object sender, System.EventArgs e)
        {
            PopupNavigation.Instance.PopAsync(true);
        }

        private async void Button_Clicked_1(object sender, System.EventArgs e)
        {
            if (!viewmodel.Run)
            {
                viewmodel.Start();
                try
                {

                    HttpClient client = new HttpClient();
                    // GameType 2 is the value this handler sends for a save; it is written into
                    // the shared tahminlist, and the play button sets 1 again.
                    this.tahminlist.GameType = 2;
                    // The token is read from application properties under "UserToken" on every
                    // send.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                    StringContent content = new StringContent(JsonConvert.SerializeObject(tahminlist), Encoding.UTF8, "application/json");
                    // Play and save use the same endpoint; only GameType in the body tells them
                    // apart.
                    var response = await client.PostAsync("https://api.gamehost.example/api/Game/PlayGame", content);
                    var data = JsonConvert.DeserializeObject<RootGameMatches>(await response.Content.ReadAsStringAsync());
                    // On a refusal the server's ErrorMessage is shown and the popup stays open, so
                    // the user can try again.
                    if (data.ProcessResult)
                    {
                        viewmodel.Stop();
                        // Raised before the popup is popped, so listeners run while it is still on
                        // the navigation stack.
                        DateSended?.Invoke(this, this.tahminlist.GameType);
                        PopupNavigation.Instance.PopAsync(true);
                    }
                    else
                    {
                        viewmodel.Stop();
                        this.DisplayAlert(AppResources.UYARI, data.ErrorMessage, AppResources.TAMAM);
                    }
                }
                catch (Exception er)
                {
                    // Any exception, such as a network failure, a missing token or an unreadable
                    // body, shows the generic message and leaves the popup open.
                    viewmodel.Stop();
                    this.DisplayAlert(AppResources.UYARI, AppResources.HATA_MESAJ, AppResources.TAMAM);
                }
            }
        }

        /// <summary>
        /// Plays the picks (GameType 1); on a server refusal the user may choose to save instead.
        /// </summary>
        private async void Button_Clicked_2(object sender, System.EventArgs e)
        {

            if (!viewmodel.Run)
            {
                viewmodel.Start();
                try
                {
                    HttpClient client = new HttpClient();
                    this.tahminlist.GameType = 1;
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                    StringContent content = new StringContent(JsonConvert.SerializeObject(tahminlist), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("https://api.gamehost.example/api/Game/PlayGame", content);
                    var data = JsonConvert.DeserializeObject<RootGameMatches>(await response.Content.ReadAsStringAsync());
                    // On success the loader is not stopped here; the shared stop and close after
                    // the branch do it.
                    if (data.ProcessResult)
                    {

                        DateSended?.Invoke(this, this.tahminlist.GameType);
                    }
                    else
                    {
                        // DisplayAlert returns true only when the first (accept) button is tapped,
                        // so saveChosen is true for the KAYDET button and false for KAPAT.
                        var saveChosen = await this.DisplayAlert("", data.ErrorMessage, AppResources.KAYDET, AppResources.KAPAT.ToUpper());
                        if (saveChosen)
                        {
                            // Switches to a save and resends the same picks; the popup is closed
                            // below.
                            this.tahminlist.GameType = 2;
                            HttpClient client2 = new HttpClient();
                            client2.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                            StringContent content2 = new StringContent(JsonConvert.SerializeObject(tahminlist), Encoding.UTF8, "application/json");
                            // The body is serialized again, so this second request carries
                            // GameType 2 and the same picks.
                            var response2 = await client2.PostAsync("https://api.gamehost.example/api/Game/PlayGame", content2);
                            var data2 = JsonConvert.DeserializeObject<RootGameMatches>(await response2.Content.ReadAsStringAsync());
                            // Listeners receive 2 here even though the user started with a play.
                            if (data2.ProcessResult)
                            {
                                viewmodel.Stop();
                                DateSended?.Invoke(this, this.tahminlist.GameType);
                            }
                            else
                            {
                                viewmodel.Stop();
                                this.DisplayAlert(AppResources.UYARI, data2.ErrorMessage, AppResources.TAMAM);
                            }
                        }
                    }
                    // Reached after every branch that does not throw, so the popup closes once after
                    // a successful play or save, a declined save, or a failed save.
                    viewmodel.Stop();
                    PopupNavigation.Instance.PopAsync(true);
                }
                catch (Exception er)
                {
                    // An exception from either the play or the save request skips the shared
                    // close, so the popup stays open after this alert.
                    viewmodel.Stop();
                    this.DisplayAlert(AppResources.UYARI, AppResources.HATA_MESAJ, AppResources.TAMAM);
                }
            }
        }
    }
}
