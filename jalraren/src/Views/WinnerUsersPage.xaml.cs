/*
 * Shows the players who guessed 10, 9 or 8 matches correctly, for one week or for all time,
 * fetched as JSON from a web API. The constructor starts loading the week list, which in turn
 * loads the first week's winners. When a token is stored, it also fetches the user's id and then
 * the balance on the main thread. Choosing from the week picker reloads through GetWinners or
 * GetAllTimeWinners, which filter by the button whose background is #444444 and show either the
 * list or an error layout. Taps open a winner's coupon popup, the user's coupons, or the game
 * after a terms check, using the stored id, balance, dates and Alltime flag.
 */
using jalraren.Models;
using jalraren.Models.GameModel;
using jalraren.Models.LeagueGroups;
using static jalraren.Models.UserModel;
using static jalraren.Models.WinnerUserModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WinnerUsersPage : ContentPage
    {
        /// <summary>
        /// Filled by getMyInformation from the MyInformation response. It stays 0 until then or if
        /// that call fails, and is passed to the coupon, game and agreement pages.
        /// </summary>
        private int userid;
        private PickerPopup pickerview;
        /// <summary>
        /// Kept so the picker handler can find a week by its WeekNumber; the first entry of its
        /// Value is the week shown at start.
        /// </summary>
        private RootWeeks resultweeks;

        /// <summary>
        /// Dates of the last week loaded by GetWinners. The all-time load leaves them unchanged,
        /// and the winner popup receives them together with Alltime.
        /// </summary>
        private DateTime EndDate;
        private DateTime StartDate;
        public ObservableCollection<GamesResponse> couponlist { get; set; }
        /// <summary>
        /// Picker entries: Id 0 is the all-time entry and every other Id is a WeekNumber from the
        /// weeks response. GetWeeks builds the list once and each PickerPopup is given it.
        /// </summary>
        private List<CboViewModel> weeks { get; set; }
        /// <summary>
        /// Balance set by GetBalance; it is 0 until that call completes, or if it fails, and is
        /// passed to the game page.
        /// </summary>
        public decimal Amount { get; set; }
        LoadingViewModelcs viewModel { get; set; }
        public ObservableCollection<ValueWinner> WinnerUsers { get; private set; }
        /// <summary>
        /// Set at the start of each load, before its request, so it reflects the last requested
        /// view even when that request fails.
        /// </summary>
        private bool Alltime;
        public WinnerUsersPage()
        {
            Alltime = false;
            // The same LoadingViewModelcs is the binding context and the object whose Start and
            // Stop bracket each load.
            BindingContext = viewModel = new LoadingViewModelcs();
            weeks = new List<CboViewModel>();
            WinnerUsers = new ObservableCollection<ValueWinner>();

            InitializeComponent();
            // The selected filter is kept only as a button background: #444444 marks the chosen
            // button and black the others. The load methods read these colours to pick 10, 9 or 8.
            BtnTen.BackgroundColor = Color.FromHex("#444444");
            BtnNine.BackgroundColor = Color.Black;
            BtnEight.BackgroundColor = Color.Black;
            // Not awaited: being async void, it returns at its first await, so the constructor
            // continues while the weeks and first winners load.
            GetWeeks();

            // The indexer throws if the UserToken key is absent, so the key must exist before this
            // page is built; a null value skips the user lookups.
            if (Application.Current.Properties["UserToken"] != null)
            {
                // getMyInformation runs first and may set the token to null. GetBalance then calls
                // ToString on it, and the resulting exception is swallowed, which leaves Amount at
                // 0.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await getMyInformation(Application.Current.Properties["UserToken"].ToString());
                    await GetBalance();
                });
            }
        }

        /// <summary>
        /// Builds the picker entries and starts the first winners load. Any failure, including an
        /// unreadable response, shows the error layout with a fixed message instead of the list.
        /// </summary>
        private async void GetWeeks()
        {
            try
            {
                HttpClient client = new HttpClient();
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/General/GetWeeks");
                resultweeks = JsonConvert.DeserializeObject<RootWeeks>(result);
                if (resultweeks != null && resultweeks.Value != null)
                {
                    // The all-time entry goes first with Id 0, which Pickerview_DateSelected
                    // treats as the all-time choice.
                    weeks.Add(new CboViewModel { Id = 0, Name = AppResources.TUM_ZAMANLAR });
                    foreach (var item in resultweeks.Value)
                    {
                        // Labels use dd MMMM in the current culture. For example, a week from the
                        // 3rd to the 9th of a month becomes "03 <month> - 09 <month>".
                        weeks.Add(new CboViewModel { Id = item.WeekNumber, Name = item.StartDate.ToString("dd MMMM") + " - " + item.EndDate.ToString("dd MMMM") });
                    }
                    // Only the first week in the response is loaded, and only if there is one.
                    // GetWinners is not awaited, so it handles its own errors.
                    if (resultweeks.Value.Any())
                        GetWinners(resultweeks.Value[0]);
                }
            }
            catch (Exception)
            {
                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
                errmsg.Text = "Bir Hata Oluştu. Daha Sonra Tekrar Deneyiniz.";
            }
        }

        /// <summary>
        /// Loads the winners of one week and shows only those with the match count of the selected
        /// button.
        /// </summary>
        private async void GetWinners(ValueWeeks valueWeeks)
        {
            try
            {
                // Start here pairs with Stop in finally, so the loading state ends after a
                // success, an empty result or an error.
                viewModel.Start();
                Alltime = false;
                // Stored before the request so the coupon popup uses this week's range.
                EndDate = valueWeeks.EndDate;
                StartDate = valueWeeks.StartDate;
                WeeksText.Text = valueWeeks.StartDate.ToString("dd MMMM") + " - " + valueWeeks.EndDate.ToString("dd MMMM");
                // The query takes dates as yyyy-MM-dd, built from the same week that labels
                // WeeksText.
                string sdt = valueWeeks.StartDate.ToString("yyyy-MM-dd");
                string edt = valueWeeks.EndDate.ToString("yyyy-MM-dd");
                HttpClient client = new HttpClient();
                // The token is read without a null check; if it is null, ToString throws and the
                // catch shows the error layout.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/Game/GetBestGamersByDate?StartDate=" + sdt + "&EndDate=" + edt);
                RootWinner winners = JsonConvert.DeserializeObject<RootWinner>(result);
                if (winners != null && winners.Value != null && winners.Value.Count > 0)
                {
                    // A new collection replaces the old one. The list gets a filtered copy through
                    // ItemsSource, not the collection itself.
                    WinnerUsers = new ObservableCollection<ValueWinner>(winners.Value);
                    // If none of the three buttons has the selected colour, no branch runs and the
                    // list and error layout keep their earlier state.
                    if (BtnTen.BackgroundColor == Color.FromHex("#444444"))
                    {
                        // In a chosen week, as in the all-time view and the button handlers, the
                        // three buttons map to 10, 9 and 8 correct guesses; the two methods differ
                        // only in the URL and the Alltime flag.
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._10_BILEN_HATA;
                        }

                    }
                    else if (BtnNine.BackgroundColor == Color.FromHex("#444444"))
                    {
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._9_BILEN_HATA;
                        }

                    }
                    else if (BtnEight.BackgroundColor == Color.FromHex("#444444"))
                    {
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._8_BILEN_HATA;
                        }
                    }
                }
                else
                {
                    // With no winners at all, the selection resets to the ten button and its empty
                    // message is shown, whichever filter was chosen.
                    BtnTen.BackgroundColor = Color.FromHex("#444444");
                    BtnNine.BackgroundColor = Color.Black;
                    BtnEight.BackgroundColor = Color.Black;
                    ErrorLayout.IsVisible = true;
                    kuponlist.IsVisible = false;
                    headerlyt.IsVisible = false;
                    errmsg.Text = AppResources._10_BILEN_HATA;
                }
            }
            catch (Exception ex)
            {
                // Network, JSON and token errors all end here with the same fixed message; ex is
                // not used.
                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
                errmsg.Text = "Bir Hata Oluştu. Daha Sonra Tekrar Deneyiniz.";
            }
            finally { viewModel.Stop(); }

        }
        /// <summary>
        /// The picker passes the chosen entry's Id: 0 loads all-time winners, and any other value
        /// looks up the week with that WeekNumber in resultweeks.
        /// </summary>
        private void Pickerview_DateSelected(object sender, int e)
        {
            // Empties the current collection before the new load replaces it.
            WinnerUsers.Clear();
            if (e != 0)
                GetWinners(resultweeks.Value.FirstOrDefault(x => x.WeekNumber == e));
            else
                GetAllTimeWinners();
        }


        /// <summary>
        /// Follows the same flow as GetWinners against the all-time endpoint. It sets Alltime and
        /// leaves StartDate and EndDate unchanged.
        /// </summary>
        private async void GetAllTimeWinners()
        {
            try
            {
                viewModel.Start();
                Alltime = true;
                WeeksText.Text = AppResources.TUM_ZAMANLAR;
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/Game/GetBestGamersAllTime");
                RootWinner winners = JsonConvert.DeserializeObject<RootWinner>(result);
                if (winners != null && winners.Value != null && winners.Value.Count > 0)
                {
                    WinnerUsers = new ObservableCollection<ValueWinner>(winners.Value);
                    if (BtnTen.BackgroundColor == Color.FromHex("#444444"))
                    {
                        // All-time counts are 10, 9 and 8, as for a single week.
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._10_BILEN_HATA;
                        }

                    }
                    else if (BtnNine.BackgroundColor == Color.FromHex("#444444"))
                    {
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._9_BILEN_HATA;
                        }

                    }
                    else if (BtnEight.BackgroundColor == Color.FromHex("#444444"))
                    {
                        if (WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList().Count > 0)
                        {
                            ErrorLayout.IsVisible = false;
                            kuponlist.IsVisible = true;
                            headerlyt.IsVisible = true;
                            kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList();
                        }
                        else
                        {
                            ErrorLayout.IsVisible = true;
                            kuponlist.IsVisible = false;
                            headerlyt.IsVisible = false;
                            errmsg.Text = AppResources._8_BILEN_HATA;
                        }
                    }
                }
                else
                {
                    // As in GetWinners, an empty result resets the selection to the ten button.
                    BtnTen.BackgroundColor = Color.FromHex("#444444");
                    BtnNine.BackgroundColor = Color.Black;
                    BtnEight.BackgroundColor = Color.Black;
                    ErrorLayout.IsVisible = true;
                    kuponlist.IsVisible = false;
                    headerlyt.IsVisible = false;
                    errmsg.Text = AppResources._10_BILEN_HATA;
                }
            }
            catch (Exception ex)
            {

                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
                errmsg.Text = "Bir Hata Oluştu. Daha Sonra Tekrar Deneyiniz.";
            }
            finally { viewModel.Stop(); }

        }
        /// <summary>
        /// Gets the current user's id using the given token. Errors are swallowed, which leaves
        /// userid unchanged.
        /// </summary>
        async System.Threading.Tasks.Task getMyInformation(string token)
        {
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/Users/MyInformation");
                RootMyInformation myInformation = JsonConvert.DeserializeObject<RootMyInformation>(result);

                // A response with no user clears the stored token, so later taps that check for a
                // token do nothing.
                if (myInformation.Value != null)
                {
                    userid = myInformation.Value.Id;
                }
                else
                {
                    Application.Current.Properties["UserToken"] = null;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// If the game terms are accepted, opens the game modally; otherwise asks whether to read
        /// the terms and opens the agreement page if the user agrees.
        /// </summary>
        async System.Threading.Tasks.Task CheckAgreement()
        {
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/Game/GetGameTerm");
                RootUserGameTerms gameTerms = JsonConvert.DeserializeObject<RootUserGameTerms>(result);

                if (gameTerms.Value != null)
                {
                    if (gameTerms.Value.Accepted)
                    {
                        // Amount and userid are whatever the constructor's loads have set so far;
                        // each is 0 if its call has not finished or failed.
                        NavigationPage nav = new NavigationPage(new GamePlayPage(Amount, userid));
                        nav.BarBackgroundColor = Color.FromHex("#111113");
                        nav.BarTextColor = Color.White;
                        await Navigation.PushModalAsync(nav);
                    }
                    else
                    {
                        // DisplayAlert returns true for the first button, TAMAM, and false for the
                        // second, KAPAT.
                        bool openAgreement = await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);
                        if (openAgreement)
                        {
                            await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                        }
                        else
                        {
                            // Declining ends the loading state started by
                            // TapGestureRecognizer_Tapped_2.
                            viewModel.Stop();
                        }
                    }
                }
                else
                {
                    // A missing terms record is handled the same way as terms that are not
                    // accepted.
                    bool openAgreement = await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);
                    if (openAgreement)
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null token or an unreadable response, ends the loading
                // state without a message.
                viewModel.Stop();
            }
        }

        /// <summary>
        /// Stores the user's balance in Amount. Any error, including a null token or a response
        /// without Value, is swallowed and Amount keeps its previous value.
        /// </summary>
        async System.Threading.Tasks.Task GetBalance()
        {
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var result = await client.GetStringAsync("https://api.matchpicks.example/api/Balance/GetUserBalance");
                RootUserBalance balance = JsonConvert.DeserializeObject<RootUserBalance>(result);
                Amount = balance.Value.Amount;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Each row's BindingContext is the ValueWinner it shows. The popup gets that user and
        /// match count, plus the page's last week dates and Alltime flag.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var instance = sender as BindableObject;
            ValueWinner winner = instance.BindingContext as ValueWinner;

            await PopupNavigation.Instance.PushAsync(new WinnerCouponPopup(winner.UserId,winner.UserName, EndDate,StartDate,Alltime,winner.SuccessfulMatchCount), true);
        }

        /// <summary>
        /// Opens the user's coupons only when a token is stored; userid is 0 if the lookup has not
        /// finished.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            if (Application.Current.Properties["UserToken"] != null)
            {
                await Navigation.PushAsync(new UserCouponsPage(userid));
            }
        }

        /// <summary>
        /// Starts the loading state, then runs the terms check without awaiting it, so the tap
        /// returns at once. CheckAgreement stops the loading state on the decline and error paths.
        /// </summary>
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            if (Application.Current.Properties["UserToken"] != null)
            {
                viewModel.Start();
                CheckAgreement();
            }
        }

        /// <summary>
        /// Closes the page by popping the modal stack, so it relies on the page having been pushed
        /// modally.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Builds a new popup on each tap from the shared weeks list with a fixed title, and sends
        /// its selection to Pickerview_DateSelected.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            pickerview = new PickerPopup(weeks, "Haftalar");
            pickerview.DateSelected += Pickerview_DateSelected;
            await PopupNavigation.Instance.PushAsync(pickerview, true);
        }
    }
}
