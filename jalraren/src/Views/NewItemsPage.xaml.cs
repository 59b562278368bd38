/*
 * This Xamarin.Forms home page shows a rotating image slider, a top-matches carousel, a login or
 * profile header and buttons that open other pages. The constructor builds the templates and
 * starts several background loads without waiting for them: game visibility, sliders for the UI
 * language, and the version check. It also starts a 5-second timer that moves the slider.
 * OnAppearing re-checks connectivity and login, may refresh the balance and clears the busy flag.
 * Most handlers call viewModel.Start before pushing a page, which blocks repeat taps until the
 * page appears again. Every branch that pushes nothing calls Stop. The "UserToken" entry in
 * Application.Current.Properties is shared state: it gates features and is cleared when loading
 * the user's information fails.
 */
using Xamarin.Essentials;
using jalraren.Views;
using System;
using System.Linq;
using Xamarin.Forms;
using jalraren.ViewModels;
using System.Collections.Generic;
using jalraren.Models;
using Xamarin.Forms.Xaml;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using jalraren.Resources;
using System.Collections.ObjectModel;
using static jalraren.Models.NewGroupedMatchModel;
using System.Net.Http.Headers;
using jalraren.Helper;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewItemsPage : ContentPage
    {
        /// <summary>
        /// Stays 0 until getMyInformation stores the logged-in user's id. BuyCoinPage receives
        /// whatever value it holds at tap time.
        /// </summary>
        int userid = 0;
        /// <summary>
        /// OnDisappearing stops it, but only after it has been set.
        /// </summary>
        MyTimer timer;

        /// <summary>
        /// The "as" cast gives null when the application's main page is not a MainPage. The
        /// slider's menu branches call through this property.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;

        /// <summary>
        /// Set by GetAuthor to the author whose UserId matches. If nothing matches, it keeps its
        /// previous value, which is null at first.
        /// </summary>
        public Models.AuthorMainItem.RootAuthorsing Item2 { get; private set; }
        /// <summary>
        /// Written only by GetBalance, which raises PropertyChanged by hand because this setter
        /// does not.
        /// </summary>
        public decimal Amount { get; private set; }
        public ObservableCollection<NewMatchmodeldetailGroupedX> BDailySummaries { get; set; }
        /// <summary>
        /// Set false here and in OnDisappearing.
        /// </summary>
        public bool TimerRun { get; private set; }
        public NewsListModel LastNew { get; private set; }
        public LoadingViewModelcs viewModel { get; set; }

        public NewItemsPage()
        {
            // One instance serves as both the binding context and the busy flag for every handler.
            // Stop runs first so the first tap is allowed through.
            BindingContext = viewModel = new LoadingViewModelcs();
            viewModel.Stop();         
            BDailySummaries = new ObservableCollection<NewMatchmodeldetailGroupedX>();
            InitializeComponent();
            // The templates are assigned after InitializeComponent, because the named controls
            // exist only after it runs.
            imageslider.ItemTemplate = CreateImageItemTemplate();
            topmatches.ItemTemplate = new DataTemplate(CreateMatchRow);
            // The game frame binds to the page itself rather than to the view model.
            frmgame.BindingContext = this;
            // The game frame becomes visible once the server's answer reports success with a
            // setting value of "1"; until then, and otherwise, it stays hidden.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var gamePlayable = await GameHelper.GamePlayableAsync();
                frmgame.IsVisible = gamePlayable != null && gamePlayable.ProcessResult &&
                                    gamePlayable.Value != null && gamePlayable.Value.SettingValue == "1";
            });


            // Keeps the part of the UI culture name before the first hyphen. For example, "tr-TR"
            // becomes "tr" and "en-GB" becomes "en". A name with no hyphen is passed through
            // whole.
            var languageFlagCode = System.Globalization.CultureInfo.CurrentUICulture.Name.Split(new char[] { '-' })[0];
            // Async void, so the constructor goes on before the slider data arrives.
            GetMobileSliders(languageFlagCode);           
            var tapGestureRecognizer = new TapGestureRecognizer();
           
            
                // Opens the account page in a modal navigation page, but only when no other
                // navigation is in progress. Start keeps the flag set until OnAppearing calls
                // Stop.
                tapGestureRecognizer.Tapped += (s, e) =>
                {

                    if (!viewModel.Run)
                    {
                        viewModel.Start();
                        NavigationPage nv = new NavigationPage(new AccountPage());
                        nv.BarBackgroundColor = Color.FromHex("#111113");
                        nv.BarTextColor = Color.White;
                        Navigation.PushModalAsync(nv);
                    }
                };
         

            // TimerRun begins false.
            TimerRun = false;

            UILanguangeSettings();
            // The profile tap is attached only after the handler has been built.
            lytMyProfile.GestureRecognizers.Add(tapGestureRecognizer);
            
            // Runs in the background; any update popup appears whenever the download finishes.
            ControlVersion();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            try
            {
                // Device.StartTimer repeats the callback every 5 seconds for as long as it returns
                // true. Returning false ends it, and this page never starts it again.
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                {
                    try
                    {
                        var slides = this.imageslider.ItemsSource as List<CarouselData>;

                        // Wraps around after the last slide. With 3 slides at Position 2, 2 + 1
                        // equals 3, so the position goes back to 0. Otherwise it moves forward by
                        // one.
                        if (slides.Count == imageslider.Position + 1)
                        {
                            imageslider.Position = 0;
                        }
                        else
                        {
                            imageslider.Position += 1;

                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception inside the callback returns false, which ends the slide
                        // rotation for this page.
                        return false;

                    }

                });

            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Downloads a version JSON and compares the platform's version string with the built-in
        /// "55". Any difference shows VersionUpdatePopup. Network or parse errors are swallowed, so
        /// no popup appears.
        /// </summary>
        private async void ControlVersion()
        {
            try
            {
                HttpClient client = new HttpClient();
                var result = await client.GetStringAsync("https://images.sportsnews.example/Version/appversion55.json");

                var versionInfo = JsonConvert.DeserializeObject<jalraren.Models.VersionCheck.ValueVersionch>(result);

                var myAndroidVersion = "55";
                var myIosVersion = "55";
                var platform = 0;// 1 android 2 ios

                // Both platform checks sit inside this test, so a null IosVersion skips the
                // Android check as well.
                if (versionInfo.IosVersion != null)
                {
                    // On platforms other than Android and iOS, platform stays 0 and no comparison
                    // runs.
                    switch (Device.RuntimePlatform)
                    {
                        case Device.Android:
                            platform = 1;
                            break;
                        case Device.iOS:
                            platform = 2;
                            break;
                    }


                    if (platform == 1)
                    {
                        // This is a plain string inequality, so both "54" and "56" open the popup.
                        if (versionInfo.AndroidVersion != myAndroidVersion)
                        {
                            await PopupNavigation.Instance.PushAsync(new VersionUpdatePopup(), true);

                        }
                    }
                    if (platform == 2)
                    {
                        if (versionInfo.IosVersion != myIosVersion)
                        {
                            await PopupNavigation.Instance.PushAsync(new VersionUpdatePopup(), true);
                        }
                    }

                }
            }
            catch (Exception ex)
            {


            }
        }
             

        /// <summary>
        /// Compares the exact UI culture name against five values. Any other culture keeps the flag
        /// image set in XAML. Russian and Spanish also shrink the login and register button fonts.
        /// </summary>
        public void UILanguangeSettings()
        {


            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                LanguangeFlag.Source = "ru.png";
                btnregister.FontSize = 6;
            }

            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                LanguangeFlag.Source = "es.png";
                btnregister.FontSize = 7;
                btnlogin.FontSize = 9;
            }

            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en-GB")
            {
                LanguangeFlag.Source = "en.png";

            }

            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ar-SA")
            {
                LanguangeFlag.Source = "arab.png";

            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "tr-TR")
            {
                LanguangeFlag.Source = "tr.png";
            }


          
        }

        /// <summary>
        /// Stops the match timer and moves the top-matches carousel back to its first item, unless
        /// its Position is -1.
        /// </summary>
        protected override void OnDisappearing()
        {
            TimerRun = false;
            if (timer != null)
            {
                timer.Stop();

            }

            if (topmatches.Position != -1)
            {
                topmatches.Position = 0;
            }

            base.OnDisappearing();
        }

        /// <summary>
        /// Runs every time the page comes back into view, not only on first display. Each time it
        /// re-checks connectivity and the login state, may refresh the balance and reloads the top
        /// matches.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Async void: OnAppearing does not wait for the connectivity loop or for the user-info
            // request it starts.
            CheckConnect();
            try
            {
                // The balance is refreshed only when no modal page is on the stack.
                if (Xamarin.Forms.Application.Current.NavigationProxy.ModalStack.ToList().Count <= 0)
                {

                    // Both checks are needed: the key must exist and its value must not be null.
                    if (Xamarin.Forms.Application.Current.Properties.ContainsKey("UserToken"))
                    {
                        if (Xamarin.Forms.Application.Current.Properties["UserToken"] != null)
                        {
                            GetBalance();


                        }

                    }
                }
            }
            catch (Exception ex)
            {



            }



            // Clears the busy flag, so buttons work again after returning from any page a handler
            // opened.
            viewModel.Stop();
            // Loads the top matches carousel and starts its timer; OnDisappearing stops it.
            ExecuteTopMatches();

            base.OnAppearing();
        }

        /// <summary>
        /// Downloads the full author list and takes the first author whose UserId equals id. It
        /// then opens that author's coupons page.
        /// </summary>
        private async void GetAuthor(int id)
        {
            try
            {

                HttpClient client = new HttpClient();
                var result = await client.GetStringAsync("https://api.sportsnews.example/api/Combo/Authors");

                var authors = JsonConvert.DeserializeObject<Models.AuthorMainItem.RootAuthorsingMain>(result);

                // break stops at the first match, so later authors with the same UserId are
                // ignored.
                foreach (var item in authors.Value.RootAuthorsing)
                {


                    if (id == item.UserId)
                    {
                        Item2 = item;
                        break;
                    }

                }


            }
            catch (Exception ex)
            {

            }





            // This push sits outside the try, so it runs even after a failed download or when no
            // author matched. In that case it passes whatever Item2 holds.
            Navigation.PushAsync(new AuthorsCouponsPage(new ViewModels.AuthorsCouponsModel(Item2)));
        }

        /// <summary>
        /// Dispatches a slider tap on the item's Type string. ParameterArray carries the arguments
        /// for that type in a fixed order. Each branch checks the array length it reads; unknown
        /// types and too short arrays open nothing and clear the busy flag.
        /// </summary>
        public async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                // The tapped view's BindingContext is the CarouselData of the slide that was
                // tapped.
                var item = (sender as BindableObject).BindingContext as CarouselData;

                if (item.Type == "SoccerMatchDetail")
                {
                    if (item.ParameterArray.Length >= 2)
                    {
                        // The first parameter is appended to "sr:sport_event:". For example,
                        // "12345" becomes "sr:sport_event:12345". The second parameter is passed
                        // as the fourth argument.
                        Navigation.PushAsync(new NewCouruselViewTest("sr:sport_event:" + item.ParameterArray[0], "v", "", item.ParameterArray[1], "SOCCER", "YES", false));                       
                    }
                    else
                    {
                        viewModel.Stop();
                    }

                }
                else if (item.Type == "BasketballMatchDetail")
                {
                    if (item.ParameterArray.Length >= 2)
                    {
                        // Same layout as the soccer branch, but it opens the basketball detail
                        // view.
                        Navigation.PushAsync(new NewBasketballCouruselView("sr:sport_event:" + item.ParameterArray[0], "v", "", item.ParameterArray[1], "BASKETBALL", "YES", false));
                    }
                    else
                    {
                        viewModel.Stop();
                    }

                }
                else if (item.Type == "SoccerStanding")
                {
                    // As the banner (AdsImage) does it: league 58428 opens its own modal page,
                    // any other league its league centre with id, flag and name.
                    if (item.ParameterArray.Length >= 2 && item.ParameterArray[0].Trim() == "58428")
                    {
                        // The second value counts as true only when it equals "true" exactly after
                        // trimming, so "True" gives false.
                        Navigation.PushModalAsync(new NavigationPage(new Euro2020Page(item.ParameterArray[0].Trim(), item.ParameterArray[1].Trim() == "true")));
                    }
                    else if (item.ParameterArray.Length >= 3)
                    {
                        // The parameters are league id, flag and name, in that order.
                        Navigation.PushAsync(new LeaguesPage(item.ParameterArray[0].Trim(), item.ParameterArray[1].Trim(), item.ParameterArray[2].Trim(), false));
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "BasketballStanding")
                {

                    if (item.ParameterArray.Length >= 3)
                    {
                        var league = new Models.MainLeagues.MainLeague();
                        // The first value must parse as an integer for Convert.ToInt32. The
                        // MainLeague object only carries the values, and the id is turned back
                        // into a string for the page.
                        league.LeagueId = Convert.ToInt32(item.ParameterArray[0]);
                        league.LeagueFlag = item.ParameterArray[1];
                        league.LeagueName = item.ParameterArray[2];
                        Navigation.PushAsync(new NewBasketballLeagues(league.LeagueId.ToString(), league.LeagueFlag, league.LeagueName, false));
                    }
                    else
                    {
                        viewModel.Stop();
                    }

                }
                else if (item.Type == "SoccerTeamDetail")
                {
                    if (item.ParameterArray.Length >= 4)
                    {

                        // The team id gets the "sr:competitor:" prefix. The other three parameters
                        // are trimmed and passed on in order.
                        Navigation.PushAsync(new TeamCaouruselPage("sr:competitor:" + item.ParameterArray[0].Trim(), item.ParameterArray[1].Trim(), item.ParameterArray[2].Trim(), item.ParameterArray[3].Trim()));
                    }
                    else
                    {
                        viewModel.Stop();
                    }

                }
                else if (item.Type == "BasketballTeamDetail")
                {
                    if (item.ParameterArray.Length >= 4)
                    {

                        Navigation.PushAsync(new BasketballTeamDetails("sr:competitor:" + item.ParameterArray[0].Trim(), item.ParameterArray[1].Trim(), item.ParameterArray[2].Trim(), item.ParameterArray[3].Trim()));
                    }
                    else
                    {
                        viewModel.Stop();
                    }

                }
                else if (item.Type == "News")
                {
                    if (item.ParameterArray.Length != 0)
                    {
                        // The first parameter, trimmed, identifies the news item to open.
                        Navigation.PushModalAsync(new NavigationPage(new NewsPage(item.ParameterArray[0].Trim())));
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "NewsList")
                {
                    // This branch reads no parameters.
                    NavigationPage nv = new NavigationPage(new NewsListPage());
                    nv.BarBackgroundColor = Color.FromHex("#282828");
                    Navigation.PushModalAsync(nv);
                }
                else if (item.Type == "Editors")
                {
                    Navigation.PushModalAsync(new NavigationPage(new AuthorsMainPage()));
                }
                else if (item.Type == "EditorDetail")
                {
                    if (item.ParameterArray.Length != 0)
                    {
                        // GetAuthor opens the page only after its download, and the busy flag
                        // stays set meanwhile.
                        GetAuthor(Convert.ToInt32(item.ParameterArray[0].Trim()));
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "EditorCoupon")
                {
                    if (item.ParameterArray.Length >= 5)
                    {
                        // A coupon needs a stored, non-null token. The five values fill, in order,
                        // the id, text, title, total odds and author photo.
                        if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                        {
                            // The combo is built from the slide's values alone, without a server
                            // request.
                            var combo = new Models.AuthorsItems.RootCombosing();
                            combo.Id = Convert.ToInt32(item.ParameterArray[0].Trim());
                            combo.CouponText = item.ParameterArray[1].Trim();
                            combo.CouponTitle = item.ParameterArray[2].Trim();
                            combo.TotalOdds = item.ParameterArray[3].Trim();
                            combo.AuthorPhoto = item.ParameterArray[4].Trim();

                            Navigation.PushAsync(new ComboPage(new ViewModels.CouponViewModel(combo)));
                        }
                        else
                        {
                            DisplayAlert(AppResources.UYARI, AppResources.KUPON_UYARI, AppResources.TAMAM); ;
                            viewModel.Stop();
                        }
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "Simulation")
                {
                    Navigation.PushModalAsync(new NavigationPage(new SimulationMainSelectionPage()));
                }
                else if (item.Type == "Toplist")
                {
                    if (item.ParameterArray.Length != 0)
                    {
                        if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                        {
                            // Logged-in users get one of four pages, chosen by the sub-type
                            // string. Any other sub-type clears the flag.
                            var type = item.ParameterArray[0].Trim();
                            if (type == "UnderOver")
                            {
                                Navigation.PushModalAsync(new NavigationPage(new UnderOverTopPage()));
                            }
                            else if (type == "SpecialOdds")
                            {
                                Navigation.PushModalAsync(new NavigationPage(new SpecialOdds()));
                            }
                            else if (type == "Europe")
                            {
                                Navigation.PushModalAsync(new NavigationPage(new EuropeTopListPage()));
                            }
                            else if (type == "PopularBets")
                            {
                                Navigation.PushModalAsync(new NavigationPage(new PopularBetsPage()));
                            }
                            else
                            {
                                viewModel.Stop();
                            }

                        }
                        else
                        {
                            // Users without a token get a sub-type-specific warning instead. An
                            // unknown sub-type shows no alert.
                            var type = item.ParameterArray[0].Trim();
                            if (type == "UnderOver")
                            {
                                DisplayAlert(AppResources.UYARI, AppResources.ALT_UST_GORME, AppResources.TAMAM); ;
                            }
                            else if (type == "SpecialOdds")
                            {
                                DisplayAlert(AppResources.UYARI, AppResources.DEGERLI_ORANLAR_GORME, AppResources.TAMAM); ;
                            }
                            else if (type == "Europe")
                            {
                                DisplayAlert(AppResources.UYARI, AppResources.AVRUPA_TOP_LIST_GORME, AppResources.TAMAM); ;
                            }
                            else if (type == "PopularBets")
                            {
                                DisplayAlert(AppResources.UYARI, AppResources.ORANI_DUSENLER_GORME, AppResources.TAMAM); ;
                            }
                            // No page is pushed, so the busy flag is cleared here.
                            viewModel.Stop();
                        }
                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "UrlRedirect")
                {
                    if (item.ParameterArray.Length != 0)
                    {
                        // Opens the first parameter in the system's URL handler. The page stays
                        // where it is, so the flag is cleared either way.
                        Device.OpenUri(new System.Uri(item.ParameterArray[0].Trim()));
                    }
                    viewModel.Stop();
                }
                else if (item.Type == "LiveListPage")
                {
                    // The tabbed matches page is opened with index 0 here, 2 and 3 in the next two
                    // branches.
                    Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(0)));

                }
                else if (item.Type == "SoccerDailyPage")
                {
                    Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(2)));
                }
                else if (item.Type == "BasketballDailyPage")
                {
                    Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(3)));
                }
                else if (item.Type == "DailyPage")
                {
                    Navigation.PushModalAsync(new NavigationPage(new NewMatchListPage()));

                }
                else if (item.Type == "BasketballMainList")
                {
                    // Switches the root menu to entry 3, or 2 in the soccer branch. The busy flag
                    // is not cleared here.
                    RootPage.NavigateFromMenu(3);

                }
                else if (item.Type == "SoccerMainList")
                {
                    RootPage.NavigateFromMenu(2);
                }
                else if (item.Type == "WinnersList")
                {
                    if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                    {
                        // Unlike most branches, this push is awaited.
                        await Navigation.PushModalAsync(new NavigationPage(new WinnerUsersPage()));

                    }
                    else
                    {
                        viewModel.Stop();
                    }
                }
                else if (item.Type == "GamePlayPage")
                {

                    if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                    {
                        // The busy flag is left set when going on to CheckAgreement.
                        CheckAgreement();

                    }
                    else
                    {
                        // This alert is shown through Application.Current.MainPage rather than
                        // this page.
                        Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.UYE_OL_OYUN, AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }

                else if (item.Type == "GameAwardsPage")
                {
                    Navigation.PushAsync(new AwardsPage());
                }

                else if (item.Type == "BuyCoinPage")
                {
                    if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
                    {
                        // userid is 0 if getMyInformation has not finished or has failed.
                        Navigation.PushAsync(new BuyCoinPage(userid));

                    }
                    else
                    {
                        Application.Current.MainPage.DisplayAlert(AppResources.UYARI, "Satın Alım Yapmak İçin Üye Olun!", AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }
                else
                {
                    viewModel.Stop();
                }
            }
        }

        /// <summary>
        /// Shows an alert each time the device is offline and checks again after it is dismissed.
        /// It loops until there is a connection, then loads the user's information once.
        /// </summary>
        public async void CheckConnect()
        {
            while (true)
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    LookUserInf();

                    break;
                }

                else
                {
                    await DisplayAlert(AppResources.UYARI, AppResources.INTERNET_UYARI, AppResources.TAMAM);

                }


            }
        }

        /// <summary>
        /// Sends the stored token as a Bearer header and reads the balance amount. It then persists
        /// the application properties. Errors are swallowed, leaving Amount unchanged.
        /// </summary>
        private async void GetBalance()
        {
            try
            {


                HttpClient client = new HttpClient();
                // The caller has already checked that the key exists and the value is not null.
                var token = Application.Current.Properties["UserToken"].ToString();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);


                var result = await client.GetStringAsync("https://api.sportsnews.example/api/Balance/GetUserBalance");

                var balance = JsonConvert.DeserializeObject<Models.UserModel.RootUserBalance>(result);

                Amount = balance.Value.Amount;
                OnPropertyChanged(nameof(Amount));

                await Application.Current.SavePropertiesAsync();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reading a missing "UserToken" key throws, and the catch treats this as logged out. It
        /// stores a null token, shows the login grid and hides the profile. A key that exists with
        /// a null value changes nothing.
        /// </summary>
        void LookUserInf()
        {
            try
            {
                if (Xamarin.Forms.Application.Current.Properties["UserToken"] != null)
                {
                    this.getMyInformation(Xamarin.Forms.Application.Current.Properties["UserToken"].ToString());
                }
            }
            catch (Exception ex)
            {
                Xamarin.Forms.Application.Current.Properties["UserToken"] = null;
                this.loginGrid.IsVisible = true;
                this.lblMyProfile.IsVisible = false;
                this.lytMyProfile.IsVisible = false;
            }
        }

        /// <summary>
        /// When the response has a Value, shows the profile label with the username in upper case,
        /// hides the login grid and stores the user id. A null Value only clears the stored token
        /// and leaves the visible UI as it was.
        /// </summary>
        private async void getMyInformation(string token)
        {
            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);


                var result = await client.GetStringAsync("https://api.sportsnews.example/api/Users/MyInformation");

                var res = JsonConvert.DeserializeObject<Models.RootMyInformation>(result);

                if (res.Value != null)
                {
                    lblMyProfile.IsVisible = true;
                    this.lytMyProfile.IsVisible = true;
                    this.loginGrid.IsVisible = false;


                    lblMyProfile.Text = (res.Value.UserName.ToUpper());
                    lblMyProfile.FontSize = 11;
                    userid = res.Value.Id;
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
        /// Loads slider items for the language code. A null or empty response sets an empty list,
        /// so ItemsSource is not left null. A failed request leaves ItemsSource unchanged.
        /// </summary>
        private async void GetMobileSliders(string lang)
        {
            try
            {

                HttpClient client = new HttpClient();

                var result = await client.GetStringAsync("https://api.sportsnews.example/api/Helper/GetMobileSlider/" + lang);

                var responseData = JsonConvert.DeserializeObject<List<CarouselData>>(result);

                if (responseData != null && responseData.Count > 0)
                {

                    imageslider.ItemsSource = responseData;

                }
                else
                {
                    imageslider.ItemsSource = new List<CarouselData>();
                }

            }
            catch (Exception ex)
            {


            }
        }

        /// <summary>
        /// Opens registration modally, using the same busy-flag guard as the other buttons.
        /// </summary>
        private void lblregister_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                NavigationPage nv = new NavigationPage(new RegisterPage());
                nv.BarBackgroundColor = Color.FromHex("#282828");

                Navigation.PushModalAsync(nv);
            }
        }

      
        /// <summary>
        /// Opens the login page modally with a dark navigation bar.
        /// </summary>
        private void lblLogin_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                NavigationPage nv = new NavigationPage(new LoginPage());
                nv.BarBackgroundColor = Color.FromHex("#282828");

                Navigation.PushModalAsync(nv);
            }
        }

        /// <summary>
        /// Opens the tabbed matches page at index 0.
        /// </summary>
        private void Canli_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(0)));
            }
           
        }

        private void Haber_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                Navigation.PushModalAsync(new NavigationPage(new NewsListPage()));
            }
        }

        /// <summary>
        /// Like the other buttons, except that this push is awaited.
        /// </summary>
        private async void Bulten_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                
                await Navigation.PushModalAsync(new NavigationPage(new NewMatchListPage()));
            }
        }

        /// <summary>
        /// Opens the authors page modally with a dark navigation bar.
        /// </summary>
        private void Kupon_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                NavigationPage nv = new NavigationPage(new AuthorsMainPage());
                nv.BarBackgroundColor = Color.FromHex("#282828");

                Navigation.PushModalAsync(nv);
            }
        }

        /// <summary>
        /// Opens a fixed web address, with no busy-flag check.
        /// </summary>
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.sportsnews.example/illegalehayir/"));
        }

        /// <summary>
        /// Opens the simulation selection page modally.
        /// </summary>
        private void Simulasyon_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                Navigation.PushModalAsync(new NavigationPage(new SimulationMainSelectionPage()));
            }
        }

        /// <summary>
        /// Checks only for a non-null token. A missing key throws instead, and the catch shows the
        /// same alert, so both cases end the same way.
        /// </summary>
        private void AltUst_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                try
                {
                    if (Application.Current.Properties["UserToken"] != null)
                    {
                        Navigation.PushModalAsync(new NavigationPage(new UnderOverTopPage()));
                    }
                    else
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.ALT_UST_GORME, AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }
                catch (Exception ex)
                {
                    DisplayAlert(AppResources.UYARI, AppResources.ALT_UST_GORME, AppResources.TAMAM);
                    viewModel.Stop();
                }

            }
        }

        /// <summary>
        /// Same pattern as AltUst_Clicked, but it opens the Europe top list.
        /// </summary>
        private void Avrupa_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                try
                {
                    if (Application.Current.Properties["UserToken"] != null)
                    {
                        Navigation.PushModalAsync(new NavigationPage(new EuropeTopListPage()));
                    }
                    else
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.AVRUPA_TOP_LIST_GORME, AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }
                catch (Exception ex)
                {
                    DisplayAlert(AppResources.UYARI, AppResources.AVRUPA_TOP_LIST_GORME, AppResources.TAMAM);
                    viewModel.Stop();
                }
            }
        }

        /// <summary>
        /// Same pattern as AltUst_Clicked, but it opens SpecialOdds.
        /// </summary>
        private void Degerli_Clicked(object sender, EventArgs e)
        {
            if (!viewModel.Run)
            {
                viewModel.Start();
                try
                {

                    if (Application.Current.Properties["UserToken"] != null)
                    {
                        Navigation.PushModalAsync(new NavigationPage(new SpecialOdds()));
                    }
                    else
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.DEGERLI_ORANLAR_GORME, AppResources.TAMAM);
                        viewModel.Stop();
                    }
                }
                catch (Exception ex)
                {
                    DisplayAlert(AppResources.UYARI, AppResources.DEGERLI_ORANLAR_GORME, AppResources.TAMAM);
                    viewModel.Stop();
                }
            }
        }
    }
}
