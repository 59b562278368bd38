/*
 * Shows the matches of one game and lets the user submit the picks for them. The constructor
 * stores the ids, installs the row template and starts GetBalance. GetBalance loads the coin
 * balance and then calls GetMatches, so Amount is known before the play button's visibility is
 * decided. GetMatches fills the list and, when play is allowed, copies each match's choice into
 * tahminlist. The play tap checks the server time against those match dates before posting
 * tahminlist, and the other taps close the success popup and go back, or open the coin purchase
 * page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using jalraren.Models.GameModel;
using static jalraren.Models.UserModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameControlPage : ContentPage
    {
        /// <summary>
        /// Starts as an empty collection and is replaced by GetMatches only when the server returns
        /// a non-null Value.
        /// </summary>
        public  ObservableCollection<GameResponseMatches> matches { get; set; }
        public int UserId { get; private set; }
        /// <summary>
        /// Sent as the query parameter when loading matches, and copied into the request body just
        /// before posting.
        /// </summary>
        int GameId { set; get; }
        public byte GameType { get; private set; }
        /// <summary>
        /// Stays 0 when the balance request fails, which hides the play button and makes the play
        /// tap post nothing.
        /// </summary>
        decimal Amount { get; set; }
        /// <summary>
        /// Request body for PlayGame; its Matches list is filled by GetMatches only when the play
        /// button is shown.
        /// </summary>
        GameRequest tahminlist { get; set; }
        LoadingViewModelcs loadingView { get; set; }
        public GameControlPage(int id, string name, byte type, int userid)
        {
            this.UserId = userid;
            this.GameId = id;
            this.GameType = type;
          
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            InitializeComponent();
            // Each match row is built by CreateGameCell; a row tap comes back to
            // TapGestureRecognizer_Tapped.
            listitems.ItemTemplate = new DataTemplate(CreateGameCell);
            // GetBalance runs synchronously up to its first await, so the fields set below are
            // normally assigned before GetMatches reads them.
            GetBalance();
            matches = new ObservableCollection<GameResponseMatches>();
            // The request's GameType is fixed at 1; the type argument only goes into the page's
            // GameType, which GetMatches checks against 2.
            tahminlist = new GameRequest() {Matches = new List<GameRequestMatch>() };
            tahminlist.GameName = name;
            tahminlist.GameType = 1;
            tahminlist.UserId = userid;
            loadingView = new LoadingViewModelcs();
            popupLoadingView.BindingContext = loadingView;
            SetUI();
        }

        private async void GetBalance()
        {
            try
            {
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                var url = string.Format("https://api.matchpicks.example/api/Balance/GetUserBalance");

                var uri = new Uri(url);

                var response = await httpClient.GetStringAsync(uri);

                RootUserBalance root = JsonConvert.DeserializeObject<RootUserBalance>(response);
                Amount = root.Value.Amount;
            }
            catch (Exception)
            {
            }
            // Called after the try/catch, so the match list still loads when the balance call
            // fails.
            GetMatches();
        }
        void SetUI()
        {
            var cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            if (cultureName == "ru-RU")
            {
               
            }
            else if (cultureName == "es-ES")
            {
               
            }
            else if (cultureName== "en-GB")
            {
              
            }
            else if (cultureName == "ar-SA")
            {
               

            }
            else
            {
              
            }
        }
        /// <summary>
        /// Play tap; loadingView.Run ignores repeated taps while a submission is in flight.
        /// </summary>
        async void TapGestureRecognizer_Tapped_2(System.Object sender, System.EventArgs e)
        {
            if (!loadingView.Run)
            {
                loadingView.Start();
                try
                {
                    HttpClient httpClientTime = new HttpClient();
                    // Server time is used here instead of the device clock to decide whether a
                    // picked match has already started.
                    var responsetime = await httpClientTime.GetStringAsync("https://api.matchpicks.example/api/Helper/GetDateTime");
                    if (!string.IsNullOrWhiteSpace(responsetime))
                    {
                        // The response is a JSON string literal, so the quotes are stripped before
                        // parsing; if TryParse fails, dt is DateTime.MinValue and no pick counts
                        // as started.
                        responsetime = responsetime.Replace("\"", "").Replace("\"", "");
                        DateTime dt;
                        DateTime.TryParse(responsetime, out dt);


                        // For example, a pick dated 18:00 against a server time of 18:05 lands
                        // here, so the start warning is shown and nothing is posted.
                        var startedPicks = tahminlist.Matches.Where(x => x.MatchDate < dt).ToList();
                        if (startedPicks.Count == 0)
                        {
                            // Below 1 coin nothing is posted and no message is shown; the loading
                            // view is then stopped further down.
                            if (Amount >= 1)
                            {

                                try
                                {
                                    tahminlist.GameId = GameId;
                                    tahminlist.GameName = "";
                                    HttpClient httpClient = new HttpClient();
                                    httpClient.DefaultRequestHeaders.Authorization =
                            new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                                    StringContent content = new StringContent(
                                        JsonConvert.SerializeObject(tahminlist),
                            System.Text.Encoding.UTF8, "application/json");
                                    HttpResponseMessage response = await httpClient.PostAsync("https://api.matchpicks.example/api/Game/PlayGame", content);

                                    var tokenstring = await response.Content.ReadAsStringAsync();

                                    // Only a 200 response opens the success popup; the response
                                    // body is read but not used.
                                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                                    {
                                        Popuplayout.IsVisible = true;

                                    }

                                    else
                                    {
                                        DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                                }
                            }

                        }
                        else
                        {
                            DisplayAlert("", AppResources.MAC_BASLAMA_UYARI, AppResources.TAMAM);
                            loadingView.Stop();
                        }

                        // Reached after the posting path and after the start-warning path alike,
                        // so the loading view ends either way.
                        loadingView.Stop();
                    }
                    else
                    {

                        DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                        loadingView.Stop();

                    }
                    loadingView.Stop();
                }

                catch (Exception ex)
                {
                    DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                    loadingView.Stop();
                }
            }

        }
        async void GetMatches()
        {
           
            try
            {
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization =
            new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                // GameId is formatted straight into the query string.
                string url = string.Format("https://api.matchpicks.example/api/Game/GetUserGameMatches?GameId={0}", GameId);

                string response = await httpClient.GetStringAsync(url);

                var jsonobj = JsonConvert.DeserializeObject<RootMatches>(response);

                if (jsonobj.Value != null)
                {
                    matches = new ObservableCollection<GameResponseMatches>(jsonobj.Value);
                }
                // When Value was null, the list shows whatever collection matches already held.
                listitems.ItemsSource = matches;
                // Each row is given 50 units, e.g. 4 matches request a height of 200.
                listitems.HeightRequest = matches.Count * 50;
                // Play is offered only when no match has started by the device clock, the game's
                // type is 2 and the balance is at least 1; the submit path later repeats the start
                // check against server time.
                playbtn.IsVisible = matches.Where(x => x.MatchDate < DateTime.Now).ToList().Count == 0 && GameType == 2 && Amount >= 1;

                if (playbtn.IsVisible)
                {
                    // Appends to tahminlist.Matches without clearing it, so it relies on
                    // GetMatches running once per page.
                    foreach (var item in matches)
                    {
                        tahminlist.Matches.Add(new GameRequestMatch()
                        {
                            Choice = item.Choice,
                            MatchDate = item.MatchDate,
                            MatchId = item.MatchId
                        });
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {

            // The tapped view's BindingContext is the row's GameResponseMatches, set by the list's
            // ItemsSource.
            GameResponseMatches matchdetail = (GameResponseMatches)(((BindableObject)sender).BindingContext);
            switch (matchdetail.Status)
            {
                case 2: return;

            }

        }

        void TapGestureRecognizer_Tapped_3(System.Object sender, System.EventArgs e)
        {
            // Hides the success popup and leaves the page.
            Popuplayout.IsVisible = false;
            Navigation.PopAsync();
        }


        private async void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            // UserId is passed through so the purchase page works with the same user.
            await Navigation.PushAsync(new BuyCoinPage(UserId));
        }
    }
}
