/*
 * Runs a match-prediction screen: it loads the bulletin of matches from the game API into
 * listmatch, lets the user pick one of three outcomes per match, and submits those picks. Row taps
 * edit tahminlist, one request object shared by the whole page. The submit handler checks that
 * there are as many picks as matches and that none has started by server time. With a balance of
 * at least 1 the picks go through GameApprovalPopup, whose DateSended result reloads the page;
 * below 1 they can be saved directly as GameType 2. GetBalance runs on each appearance and keeps
 * walletbalance and the balance label in step with the server.
 */
using jalraren.Models.GameModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePlayPage : ContentPage
    {
        /// <summary>
        /// The request being built: one GameRequestMatch per picked match, cleared after each
        /// submission.
        /// </summary>
        GameRequest tahminlist { get; set; }
        /// <summary>
        /// Rows shown in listmatch, refilled by GetMathes; its Count is the number of picks the
        /// submit handler requires.
        /// </summary>
        public ObservableCollection<GameMatches> listitem { get; set; }
        /// <summary>
        /// Decides the submit path: below 1 the picks can only be saved, otherwise they go to the
        /// approval popup.
        /// </summary>
        decimal walletbalance { get; set; }
        int userid { set; get; }
        ObservableCollection<GamesResponse> allcoupons;

        /// <summary>
        /// Bound to popupLoadingView, so its Run state drives the visible overlay and doubles as a
        /// re-entry guard for row taps.
        /// </summary>
        LoadingViewModelcs loadingView { get; set; }
        /// <summary>
        /// Not bound to any view here; it only keeps pick and submit taps from running twice at
        /// once.
        /// </summary>
        LoadingViewModelcs loadingView2 { get; set; }
        /// <summary>
        /// The selected-choice brush; the tap handler compares frame backgrounds to it by
        /// reference.
        /// </summary>
        LinearGradientBrush BGGradient { get; set; }
        LinearGradientBrush WhiteGradient { get; set; }
        public GamePlayPage(decimal balance, int id)
        {

            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            walletbalance = balance;
            userid = id;
            allcoupons = new ObservableCollection<GamesResponse>();
            loadingView = new LoadingViewModelcs();
            loadingView2 = new LoadingViewModelcs();
            // The template and bindings below need the XAML elements, so they come after
            // InitializeComponent.
            InitializeComponent();
            // Each match row is built by MatchCellTemplate; its choice and row taps come back to
            // this page's handlers.
            listmatch.ItemTemplate = new DataTemplate(new MatchCellTemplate { root = this }.LoadDataTemplate);


            // The overlay follows loadingView's state from here on.
            popupLoadingView.BindingContext = loadingView;

            // Shows the balance passed in at once; OnAppearing replaces it (and walletbalance) with
            // the server amount.
            // Convert.ToInt32 rounds, so 2.5 becomes 2 (to even).
            bakiye.Text = AppResources.BAKIYE + " : " + Convert.ToInt32(balance).ToString();

            listitem = new ObservableCollection<GameMatches>();
            // Starts with an empty Matches list, so lookups and removals in the tap handler never
            // meet a null list.
            tahminlist = new GameRequest
            {
                Matches = new List<GameRequestMatch>()
            };
            // Starts the match download without waiting for it; the constructor goes on while the
            // request is in flight.
            GetMathes();
            // Only ru-RU, es-ES and en-GB get smaller label fonts; every other culture keeps the
            // XAML sizes.
            SetUI();
            // Both brushes are taken from the shared resources and kept as these exact instances,
            // because the tap handler tells a selected frame by reference equality with
            // BGGradient.
            BGGradient = App.Current.Resources["BGDarkGoldGradient"] as LinearGradientBrush;
            WhiteGradient = App.Current.Resources["WhiteGradient"] as LinearGradientBrush;
        }

        void SetUI()
        {
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                lblJeton.FontSize = 11;
                bakiye.FontSize = 12;
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                lblJeton.FontSize = 11;
                bakiye.FontSize = 12;
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en-GB")
            {
                lblJeton.FontSize = 12;
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Refreshes the balance each time the page shows, so walletbalance is current when the
            // user returns from the coin or coupon pages.
            GetBalance();
            // The overlay and its animation are reset each time the page shows.
            loadingView.Stop();
            animationview.StopAnimation();

        }

        /// <summary>
        /// Fetches the bulletin with the stored bearer token and fills listitem. When the call
        /// fails, the result reports no success, or the list is empty, the list, header and play
        /// frame are hidden and noMatch is shown instead.
        /// </summary>
        private async void GetMathes()
        {
            try
            {
                HttpClient httpClient = new HttpClient
                {
                    DefaultRequestHeaders = {
                        Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                  }
                };
                string url = "https://api.predictiongame.example/api/Game/GetBulletinMatches";
                string result = await httpClient.GetStringAsync(url);
                var matches = JsonConvert.DeserializeObject<RootGameMatches>(result);
                // The row counter drives both the alternating background and Sort: the first row
                // gets Sort 1 and the first colour, the second Sort 2 and the second colour, and
                // so on.
                int color = 0;
                // Cleared before the result is checked, so a reload never appends to the old rows.
                listitem.Clear();
                if (matches.ProcessResult)
                {
                    if (matches.Value != null && matches.Value.Count != 0)
                    {
                        foreach (var item in matches.Value)
                        {
                            if (color % 2 == 0)
                            {
                                item.bgcolor = "#d1d8e0";
                            }
                            else
                            {
                                item.bgcolor = "#ffffff";
                            }
                            color++;
                            item.Sort = color;
                            listitem.Add(item);
                        }
                        listmatch.ItemsSource = listitem;
                        // Fixed 50 units per row, e.g. 12 matches give a height of 600.
                        listmatch.HeightRequest = listitem.Count * 50;
                    }
                    else
                    {
                        noMatch.IsVisible = true;
                        listmatch.IsVisible = false;
                        frmply.IsVisible = false;
                        headerlyt.IsVisible = false;
                    }
                }
                else
                {
                    // The server's error text is shown only on this path; a thrown exception
                    // leaves lblerr as it was.
                    lblerr.Text = matches.ErrorMessage;

                    noMatch.IsVisible = true;
                    listmatch.IsVisible = false;
                    frmply.IsVisible = false;
                    headerlyt.IsVisible = false;
                }
            }
            catch (Exception ex)
            {

                noMatch.IsVisible = true;
                listmatch.IsVisible = false;
                frmply.IsVisible = false;
                headerlyt.IsVisible = false;
            }
        }

        /// <summary>
        /// Makes the checkboxes in one Grid act as a single choice: checking or unchecking one sets
        /// every other checkbox in the same Grid to unchecked.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            var check = sender as CheckBox;
            var parent = check.Parent as Grid;
            var checkstatus = check.IsChecked;
            foreach (var item in parent.Children)
            {
                var btn = item as CheckBox;
                if (btn.Id != check.Id)
                {
                    btn.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Handles a tap on one of a row's three choice frames. The tapped frame toggles between
        /// BGGradient and WhiteGradient, its siblings are reset to white, and tahminlist is brought
        /// in line: a newly selected frame adds one pick for the match, while tapping the selected
        /// frame again leaves the match without a pick.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!loadingView2.Run)
            {
                loadingView2.Start();
                var stackparent = sender as StackLayout;
                var frame = stackparent.Children[0] as Frame;
                var parent = stackparent.Parent as Grid;
                int frameIndex = 0, selectedIndex = 0;
                bool wasSelected = false;
                // Every child of the row Grid is taken as a StackLayout whose first child is a
                // Frame; selectedIndex records the tapped frame's position, 0 to 2.
                foreach (StackLayout btn in parent.Children)
                {
                    var btnFrame = btn.Children[0] as Frame;
                    if (btnFrame.Id != frame.Id)
                    {
                        btnFrame.Background = WhiteGradient;
                    }
                    else
                    {
                        // Read before the toggle below, so it reflects the state the user tapped
                        // on.
                        wasSelected = btnFrame.Background == BGGradient;
                        btnFrame.Background = (btnFrame.Background == BGGradient) ? WhiteGradient : BGGradient;
                        selectedIndex = frameIndex;
                    }
                    frameIndex++;
                }
                GameMatches match = (GameMatches)((BindableObject)sender).BindingContext;
                // Picks whose MatchId, as text, equals the row's EventId are removed first.
                var earlierPicks = tahminlist.Matches.Where(x => x.MatchId.ToString() == match.EventId).ToList();

                if (earlierPicks.Count > 0)
                {
                    foreach (var item in earlierPicks)
                    {
                        tahminlist.Matches.Remove(item);
                    }
                }
                if (wasSelected == false)
                {
                    // Any pick keyed by the row's Id is dropped, so the add below always finds no
                    // entry and writes a fresh one.
                    var existingPick = tahminlist.Matches.FirstOrDefault(x => x.MatchId == match.Id);
                    tahminlist.Matches.Remove(existingPick);
                    // Frame position maps to Choice as 0 to 1, 1 to 0 and 2 to 2; e.g. tapping the
                    // middle frame stores Choice 0 for this match.
                    switch (selectedIndex)
                    {
                        case 0:

                            if (tahminlist.Matches.Where(x => x.MatchId == match.Id).ToList().Count == 0)
                            {
                                tahminlist.Matches.Add(new GameRequestMatch()
                                {
                                    Choice = 1,
                                    MatchDate = match.MatchDate,
                                    MatchId = match.Id
                                });
                            }
                            break;
                        case 1:

                            if (tahminlist.Matches.Where(x => x.MatchId == match.Id).ToList().Count == 0)
                            {
                                tahminlist.Matches.Add(new GameRequestMatch()
                                {
                                    Choice = 0,
                                    MatchDate = match.MatchDate,
                                    MatchId = match.Id
                                });

                            }
                            break;
                        case 2:

                            if (tahminlist.Matches.Where(x => x.MatchId == match.Id).ToList().Count == 0)
                            {
                                tahminlist.Matches.Add(new GameRequestMatch()
                                {
                                    Choice = 2,
                                    MatchDate = match.MatchDate,
                                    MatchId = match.Id
                                });
                            }
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    // Deselecting the active frame removes the match's pick, so a later submit
                    // fails the count check until another choice is made.
                    var existingPick = tahminlist.Matches.FirstOrDefault(x => x.MatchId == match.Id);
                    tahminlist.Matches.Remove(existingPick);
                }
                loadingView2.Stop();
            }
        }

        /// <summary>
        /// Row taps start the overlay and animation, then stop them again on the main thread, so a
        /// quick second tap is ignored while Run is true.
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            if (!loadingView.Run)
            {
                loadingView.Start();
                animationview.PlayAnimation();
                Device.BeginInvokeOnMainThread(async () =>
                {
                    GameMatches game = (GameMatches)((BindableObject)sender).BindingContext;
                    // Nothing opens from a row, so the overlay is taken down again.
                    loadingView.Stop();
                    animationview.StopAnimation();
                });
            }
        }

        /// <summary>
        /// Submits the picks. It needs one pick per listed match, then fetches the server time so
        /// that picks are judged against the server clock rather than the device's.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {

            if (!loadingView2.Run)
            {
                loadingView2.Start();
                if (tahminlist.Matches.Count == listitem.Count)
                {
                    try
                    {
                        var httpClient = new HttpClient();
                        string result = await httpClient.GetStringAsync("https://api.predictiongame.example/api/Helper/GetDateTime");
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            // The time arrives as a quoted JSON string, so the quotes are removed
                            // before parsing.
                            result = result.Replace("\"", "").Replace("\"", "");
                            // If parsing fails, date stays DateTime.MinValue; no pick is earlier
                            // than that, so the start check then passes.
                            DateTime.TryParse(result, out DateTime date);
                            // Counts picks whose match time is before the server time; any such
                            // pick blocks the submission.
                            var startedPicks = tahminlist.Matches.Where(x => x.MatchDate < date).ToList().Count;
                            if (startedPicks == 0)
                            {
                                if (walletbalance < 1m)
                                {
                                    // With less than 1 in the wallet the user can only save the
                                    // coupon; the first button confirms saving.
                                    var result2 = await DisplayAlert("", AppResources.BAKIYE_UYARI, AppResources.KAYDET, AppResources.KAPAT.ToUpper());
                                    if (result2)
                                    {
                                        // GameType 2 is sent with the save path here, and GameType
                                        // 1 is set before the approval popup.
                                        tahminlist.GameType = 2;
                                        tahminlist.UserId = userid;

                                        HttpClient httpClient2 = new HttpClient
                                        {
                                            DefaultRequestHeaders = {
                                        Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                                    }
                                        };
                                        StringContent content = new StringContent(JsonConvert.SerializeObject(tahminlist), Encoding.UTF8, "application/json");
                                        var response = await httpClient2.PostAsync("https://api.predictiongame.example/api/Game/PlayGame", content);
                                        string result3 = await response.Content.ReadAsStringAsync();
                                        // The response body is read but not inspected; the list is
                                        // reloaded whatever the server answered, without the old picks.
                                        await Application.Current.SavePropertiesAsync();
                                        tahminlist.Matches.Clear();
                                        GetMathes();
                                    }
                                }
                                else
                                {
                                    tahminlist.GameType = 1;
                                    tahminlist.UserId = userid;
                                    // Picks are sorted by match time before being handed to the
                                    // popup together with the row list.
                                    tahminlist.Matches = new List<GameRequestMatch>(tahminlist.Matches.OrderBy(x => x.MatchDate));
                                    GameApprovalPopup popup = new GameApprovalPopup(tahminlist, listitem);
                                    // The popup reports back through DateSended; Popup_DateSended
                                    // then shows the result and reloads the page.
                                    popup.DateSended += Popup_DateSended;
                                    await PopupNavigation.Instance.PushAsync(popup);
                                }
                            }
                            else
                            {
                                DisplayAlert("", AppResources.MAC_BASLAMA_UYARI, AppResources.TAMAM);
                                loadingView2.Stop();
                            }
                            // On the popup path this runs once PushAsync finishes, so the guard is
                            // released while the popup is still open.
                            loadingView2.Stop();
                        }
                        else
                        {
                            DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                            loadingView2.Stop();
                        }
                        loadingView2.Stop();
                    }
                    catch (Exception ex)
                    {
                        DisplayAlert("", AppResources.HATA_MESAJ, AppResources.TAMAM);
                        loadingView2.Stop();
                    }
                }
                else
                {
                    DisplayAlert("", AppResources.TAHMIN_UYARI, AppResources.TAMAM);
                    loadingView2.Stop();
                }
            }
        }

        /// <summary>
        /// Handles the popup's result code: 1 shows the played message, 2 the saved message, and
        /// any other value keeps the previous text. In every case it opens the result panel,
        /// detaches the list, clears the picks and reloads both matches and balance.
        /// </summary>
        private void Popup_DateSended(object sender, int e)
        {
            Popuplayout.IsVisible = true;
            // The list is detached at once, so the old rows and their selected frames disappear
            // before GetMathes supplies new ones.
            listmatch.ItemsSource = null;
            switch (e)
            {
                case 1:
                    msg.Text = AppResources.OYUN_OYNANDI_MESAJ;
                    break;
                case 2:
                    msg.Text = AppResources.OYUN_KAYDEDILDI_MESAJ;
                    break;
                default:
                    break;
            }
            
            tahminlist.Matches.Clear();
            GetMathes();
            GetBalance();
            
        }

        /// <summary>
        /// While the match list is visible, the button toggles the in-page exit popup instead of
        /// leaving; otherwise, as when no matches loaded, the modal page is closed at once.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            if (listmatch.IsVisible)
            {
                ExitPopup.IsVisible = !ExitPopup.IsVisible;
            }
            else
            {
                await Navigation.PopModalAsync();
            }

        }

        /// <summary>
        /// Loads the current balance with the stored token. Any failure is swallowed, so
        /// walletbalance and the label keep their previous values.
        /// </summary>
        private async void GetBalance()
        {
            try
            {


                HttpClient httpClient = new HttpClient
                {
                    DefaultRequestHeaders = {
                        Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                  }
                };
                string url = "https://api.predictiongame.example/api/Balance/GetUserBalance";
                string result = await httpClient.GetStringAsync(url);
                var balance = JsonConvert.DeserializeObject<Models.UserModel.RootUserBalance>(result);
                // The play/save choice follows the balance the server reports now.
                walletbalance = balance.Value.Amount;
                // The label shows the amount converted to a whole number, with the same rounding
                // as in the constructor.
                bakiye.Text = AppResources.BAKIYE + " : " + Convert.ToInt32(balance.Value.Amount).ToString();


            }
            catch (Exception ex)
            {
            }
        }

        //Mobile System Native Back Button Click Listener
        protected override bool OnBackButtonPressed()
        {
            // Sends the system back button through the same logic as the toolbar button; returning
            // true stops the platform from closing the page itself.
            ToolbarItem_Clicked(new object(), new EventArgs());
            return true;
        }

        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // Hides the result panel that Popup_DateSended opened.
            Popuplayout.IsVisible = false;
        }

        private async void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            // Both pages are pushed onto the navigation stack with the user's id, so OnAppearing
            // refreshes the balance when the user returns.
            await Navigation.PushAsync(new UserCouponsPage(userid));
        }

        private async void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new BuyCoinPage(userid));
        }

        /// <summary>
        /// Filters text typed into the entry. Each loop pass overwrites isValid, so only the last
        /// character decides: if it fails the pattern of printable ASCII, listed Turkish letters
        /// and trailing whitespace, that one character is cut off.
        /// </summary>
        private void TahminAdi_TextChanged(object sender, TextChangedEventArgs e)
        {
            var isValid = true;
            var newText = e.NewTextValue;
            for (int i = 0; i < newText.Length; i++)
                isValid = Regex.IsMatch(newText[i].ToString(), @"^[!-~ğüşıöçĞÜŞİÖÇ]*\s*$");

            // Empty text is left alone, so Remove never gets an index of -1.
            if (e.NewTextValue.Length > 0)
                ((CustomEntry)sender).Text = isValid ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1);

        }

        private async void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new BuyCoinPage(userid));
        }

        private void TapGestureRecognizer_Tapped_7(object sender, EventArgs e)
        {
            // Closes the exit popup and keeps the user on the page.
            ExitPopup.IsVisible = false;
        }

        private void TapGestureRecognizer_Tapped_8(object sender, EventArgs e)
        {
            // Confirms the exit and closes the modal game page.
            Navigation.PopModalAsync();
        }
    }
}
