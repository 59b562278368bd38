/*
 * Builds the app's home screen. It shows a carousel of slider items fetched for the UI language,
 * and a timer advances the carousel every five seconds. It also adjusts the flag image and button
 * fonts per culture and keeps a persisted launch counter that leads to a rating prompt. Each time
 * the page appears it waits for connectivity, then uses the "UserToken" entry in
 * Application.Current.Properties to load the user's name and balance. Most buttons and carousel
 * taps open modal pages, and the gated ones check that token first, showing an alert otherwise.
 * The keys "UserToken", "Click_Number" and "Clicked" are the state shared between these methods
 * and later runs.
 */
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsPage : ContentPage
    {
        /// <summary>
        /// Count of constructions of this page, persisted as a string under "Click_Number". The
        /// constructor resets it to 0 and persists that once it reaches 100 while the rating prompt
        /// has not been accepted.
        /// </summary>
        int ClickNumber;
        /// <summary>
        /// True once the user accepted the rating prompt. It is persisted as "True" or "False"
        /// under "Clicked", and while it is true the constructor never shows the prompt.
        /// </summary>
        bool Click;
        /// <summary>
        /// Id of the signed-in user, filled by getMyInformation when the profile request returns a
        /// value.
        /// </summary>
        int userid;
        /// <summary>
        /// Balance amount filled by GetBalance. A failed request leaves the previous value in
        /// place.
        /// </summary>
        decimal Amount;

        /// <summary>
        /// Uses an as-cast, so this is null when the application's main page is not a MainPage; the
        /// carousel's main-list branches call through it.
        /// </summary>
        private MainPage RootPage => Application.Current.MainPage as MainPage;
        /// <summary>
        /// Author found by GetAuthor and handed to AuthorsCouponsPage. A later lookup with no match
        /// keeps the previous author.
        /// </summary>
        public Models.AuthorMainItem.RootAuthorsing Item2 { get; private set; }
        ObservableCollection<FileImageSource> imageSources = new ObservableCollection<FileImageSource>();
        /// <summary>
        /// InitializeComponent must run before anything that touches named controls. The slider
        /// fetch and the version check both start without being awaited, so the constructor
        /// finishes while their requests are still in flight.
        /// </summary>
        public ItemsPage()
        {
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            InitializeComponent();
            // Keeps only the language part of the culture name, e.g. "es-ES" becomes "es", which
            // GetMobileSliders appends to the request path.
            string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
            GetMobileSliders(lang);
            UILanguangeSettings();

            try
            {
                // Every 5 seconds the timer advances the carousel and wraps from the last item
                // back to the first, e.g. with 3 items the position goes 0, 1, 2, 0. Returning
                // false stops the timer for good, which happens on any exception in the callback,
                // such as when ItemsSource is not a List<CarouselData>.
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                {
                    try
                    {
                        // Count equal to Position + 1 means the carousel is showing the last item.
                        if (((imageslider.ItemsSource as List<Models.CarouselData>).Count) == imageslider.Position + 1)
                        {
                            imageslider.Position = 0;

                        }
                        else
                        {
                            imageslider.Position = imageslider.Position + 1;
                        }
                        return true;
                    }
                    catch (Exception)
                    {

                        return false;
                    }

                });
            }
            catch (Exception)
            {


            }



            // Tapping the profile label opens AccountPage modally, wrapped in a NavigationPage so
            // that page has its own navigation bar.
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                Navigation.PushModalAsync(new NavigationPage(new AccountPage()));


            };
            lblMyProfile.GestureRecognizers.Add(tap);
            // The version check runs fire-and-forget and may show its popup at any point after the
            // constructor returns.
            ControlVersion();
            // On the first run the key is absent, so 0 becomes 1 and is stored as "1". Each later
            // run reads the stored string, adds one and writes it back. The saves are not awaited.
            if (Application.Current.Properties.ContainsKey("Click_Number"))
            {
                // Her hangi bir bayrak varsa;
                if (Application.Current.Properties["Click_Number"] != null)
                {
                    ClickNumber = Convert.ToInt32(Application.Current.Properties["Click_Number"]);
                    ClickNumber = ClickNumber + 1;
                    Application.Current.Properties["Click_Number"] = ClickNumber.ToString();
                    Application.Current.SavePropertiesAsync();
                }
            }
            else
            {
                ClickNumber = ClickNumber + 1;
                Application.Current.Properties["Click_Number"] = ClickNumber.ToString();
                Application.Current.SavePropertiesAsync();
            }
            // The first run writes the default false as "False", which bool.Parse accepts on later
            // runs.
            if (Application.Current.Properties.ContainsKey("Clicked"))
            {
                // Her hangi bir bayrak varsa;
                if (Application.Current.Properties["Clicked"] != null)
                {
                    Click = bool.Parse((string)Application.Current.Properties["Clicked"]);
                }

            }
            else
            {

                Application.Current.Properties["Clicked"] = Click.ToString();
                Application.Current.SavePropertiesAsync();
            }
            // Example: on the 100th construction with no acceptance yet, the counter is persisted
            // as 0 and the prompt is shown. If the user picks the later option, Click stays false
            // and the prompt returns after another 100 constructions.
            if (ClickNumber >= 100 && Click == false)
            {
                ClickNumber = 0;


                Application.Current.Properties["Click_Number"] = ClickNumber.ToString();
                Application.Current.SavePropertiesAsync();
                GetApp();
            }

        }
        /// <summary>
        /// The culture names are compared exactly, so a name such as "en-US" matches no branch and
        /// keeps the XAML defaults. Only ru-RU and es-ES shrink btnregister, and only es-ES changes
        /// btnlogin.
        /// </summary>
        public void UILanguangeSettings()
        {
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                LanguangeFlag.Source = "ru.png";
                btn1.FontSize = 12;
                btn2.FontSize = 12;
                btn3.FontSize = 12;
                btnregister.FontSize = 6;
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                LanguangeFlag.Source = "es.png";
                btn1.FontSize = 13;
                btn2.FontSize = 13;
                btn3.FontSize = 13;
                btnregister.FontSize = 7;
                btnlogin.FontSize = 9;
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en-GB")
            {
                LanguangeFlag.Source = "en.png";
                btn1.FontSize = 13;
                btn2.FontSize = 13;
                btn3.FontSize = 13;
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ar-SA")
            {
                btn1.FontSize = 14;
                btn2.FontSize = 14;
                btn3.FontSize = 14;
                LanguangeFlag.Source = "arab.png";
            }
            if (System.Globalization.CultureInfo.CurrentUICulture.Name == "tr-TR")
            {
                btn1.FontSize = 14;
                btn2.FontSize = 14;
                btn3.FontSize = 14;
                LanguangeFlag.Source = "tr.png";
            }
        }
        /// <summary>
        /// DisplayAlert with accept and cancel texts returns true only for the accept button. Only
        /// that choice opens the store and persists "Clicked" as "True", which stops all future
        /// prompts.
        /// </summary>
        public async void GetApp()
        {

            if (await DisplayAlert("", jalraren.Resources.AppResources.UYGULAMA_DEGERLENDIR, jalraren.Resources.AppResources.SIMDI, jalraren.Resources.AppResources.DAHA_SONRA))
            {

                openAppStore();
                Click = true;

                Application.Current.Properties["Clicked"] = Click.ToString();
                await Application.Current.SavePropertiesAsync();


            }


        }
        protected void TappedAsync(object sender, System.EventArgs e)
        {

        }



        /// <summary>
        /// Runs every time the page becomes visible, including after modal pages close, so the
        /// connectivity check and user refresh repeat. The ContainsKey test comes first because the
        /// Properties indexer throws for a missing key.
        /// </summary>
        protected override void OnAppearing()
        {
            CheckConnect();
            if (Application.Current.Properties.ContainsKey("UserToken"))
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    GetBalance();
                }
            }







            base.OnAppearing();
        }
        /// <summary>
        /// Loops until a connection is reported. Each pass without one awaits an alert, so
        /// connectivity is checked again only after the user dismisses it. Once connected, it calls
        /// LookUserInf once and leaves the loop.
        /// </summary>
        public async void CheckConnect()
        {
            while (true)
            {
                // this would seem to indicate that there is an active connection
                // available, but not that the local device is online.
                if (CrossConnectivity.Current.IsConnected)
                {

                    LookUserInf();
                    break;


                }
                // Alert the user that there is currently
                // no network available
                else
                {
                    await DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.INTERNET_UYARI, jalraren.Resources.AppResources.TAMAM);
                }



            }
        }
        /// <summary>
        /// A missing "UserToken" key makes the indexer throw. The catch treats that as signed out:
        /// it stores a null token, shows the login grid and hides the profile label. A null token
        /// leaves the UI as the XAML sets it.
        /// </summary>
        void LookUserInf()
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    getMyInformation(Application.Current.Properties["UserToken"].ToString());

                }
            }
            catch (Exception)
            {
                Application.Current.Properties["UserToken"] = null;

                loginGrid.IsVisible = true;
                lblMyProfile.IsVisible = false;
            }


        }
        /// <summary>
        /// Sends the token as a Bearer header. A non-null Value swaps the login grid for the
        /// profile label and records the user id. A null Value clears the stored token in memory
        /// without saving it. Request or parse errors are swallowed and leave the UI unchanged.
        /// </summary>
        async private void getMyInformation(string token)
        {
            try
            {
                var httpclient = new HttpClient();
                httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var json = await httpclient.GetStringAsync("https://api.matchcenter.example/api/Users/MyInformation");
                Models.RootMyInformation myInformation = JsonConvert.DeserializeObject<Models.RootMyInformation>(json);


                if (myInformation.Value != null)
                {
                    lblMyProfile.IsVisible = true;

                    loginGrid.IsVisible = false;
                    // ToUpper uses the current culture, so under tr-TR an "i" becomes a dotted
                    // capital "İ".
                    lblMyProfile.Text = myInformation.Value.UserName.ToUpper();
                    lblMyProfile.FontSize = 11;
                    userid = myInformation.Value.Id;
                }
                else
                {
                    Application.Current.Properties["UserToken"] = null;
                }



            }
            catch (Exception)
            {


            }



        }

        /// <summary>
        /// The language code is the last path segment of the request. A null or empty result still
        /// assigns an empty List, so the timer's cast finds a list. A failed request leaves
        /// ItemsSource unassigned.
        /// </summary>
        async private void GetMobileSliders(string lang)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                var json = await httpClient.GetStringAsync("https://api.matchcenter.example/api/Helper/GetMobileSlider/" + lang + "");
                List<Models.CarouselData> sliders = JsonConvert.DeserializeObject<List<Models.CarouselData>>(json);
                if (sliders != null && sliders.Count > 0)
                {
                    imageslider.ItemsSource = sliders;
                }
                else
                {
                    imageslider.ItemsSource = new List<Models.CarouselData>();
                }

            }
            catch (Exception ex)
            {


            }

        }

        /// <summary>
        /// Only Value.Amount of the response is kept. Everything else in the balance model is
        /// discarded.
        /// </summary>
        async private void GetBalance()
        {
            Models.UserModel.RootUserBalance balance = new Models.UserModel.RootUserBalance();
            // Called only when OnAppearing found a non-null token, so the indexer does not throw
            // here; a failed request or parse leaves the amount as it was.
            try
            {
                string token = Application.Current.Properties["UserToken"].ToString();
                var httpclient = new HttpClient();
                httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var json = await httpclient.GetStringAsync("https://api.matchcenter.example/api/Balance/GetUserBalance");
                balance = JsonConvert.DeserializeObject<Models.UserModel.RootUserBalance>(json);
                Amount = balance.Value.Amount;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A non-null token refreshes the profile and opens AccountPage. A missing key throws and
        /// leads to LoginPage instead. A null token does nothing.
        /// </summary>
        private void abc_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    getMyInformation(Application.Current.Properties["UserToken"].ToString());
                    Navigation.PushModalAsync(new NavigationPage(new AccountPage()));
                }
            }
            catch (Exception)
            {
                Navigation.PushModalAsync(new NavigationPage(new LoginPage()));

            }
        }

        /// <summary>
        /// The three match buttons open TabbedMatchesPage modally, passing 0, 2 or 3 respectively
        /// as its constructor argument.
        /// </summary>
        private void btn1_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(0)));
        }

        private void btn2_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(2)));
        }

        private void btn3_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(3)));
        }

        /// <summary>
        /// Gate shared by the four sub-buttons: a non-null token opens the page. A null token and a
        /// missing key, which throws into the catch, both show the same alert. The alerts are not
        /// awaited.
        /// </summary>
        private void btnsub1_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushModalAsync(new NavigationPage(new UnderOverTopPage()));

                }
                else
                {
                    DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ALT_UST_GORME, jalraren.Resources.AppResources.TAMAM);


                }
            }
            catch (Exception)
            {
                DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ALT_UST_GORME, jalraren.Resources.AppResources.TAMAM);

            }
        }

        /// <summary>
        /// Same gate as btnsub1_Clicked, opening SpecialOdds or showing the DEGERLI_ORANLAR_GORME
        /// alert.
        /// </summary>
        private void btnsub2_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushModalAsync(new NavigationPage(new SpecialOdds()));

                }
                else
                {
                    DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.DEGERLI_ORANLAR_GORME, jalraren.Resources.AppResources.TAMAM);


                }
            }
            catch (Exception)
            {
                DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.DEGERLI_ORANLAR_GORME, jalraren.Resources.AppResources.TAMAM);

            }
        }

        /// <summary>
        /// Same gate, opening EuropeTopListPage or showing the AVRUPA_TOP_LIST_GORME alert.
        /// </summary>
        private void btn3sub_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushModalAsync(new NavigationPage(new EuropeTopListPage()));

                }
                else
                {
                    DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.AVRUPA_TOP_LIST_GORME, jalraren.Resources.AppResources.TAMAM);


                }
            }
            catch (Exception)
            {
                DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.AVRUPA_TOP_LIST_GORME, jalraren.Resources.AppResources.TAMAM);

            }
        }

        /// <summary>
        /// Same gate, opening PopularBetsPage or showing the ORANI_DUSENLER_GORME alert.
        /// </summary>
        private void btn4sub_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (Application.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushModalAsync(new NavigationPage(new PopularBetsPage()));

                }
                else
                {
                    DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ORANI_DUSENLER_GORME, jalraren.Resources.AppResources.TAMAM);


                }
            }
            catch (Exception)
            {
                DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ORANI_DUSENLER_GORME, jalraren.Resources.AppResources.TAMAM);

            }
        }

        /// <summary>
        /// Executing the Command starts the async lambda without awaiting it, so the handler
        /// returns before the browser opens.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var someCommand = new Command(async () =>
            {
                await Browser.OpenAsync("http://www.streamchannel.example");
            });
            someCommand.Execute(null);
        }

        /// <summary>
        /// The tapped view's BindingContext is its CarouselData item. Its Type is compared
        /// case-sensitively against each branch, and a type that matches no branch, or matches an
        /// empty one, does nothing. Navigation calls in this handler are not awaited.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            var tappedImage = (Models.CarouselData)((BindableObject)sender).BindingContext;
            if (tappedImage.Type == "SoccerMatchDetail")
            {


                if (tappedImage.ParameterArray.Length >= 2)
                {
                }
            }
            else if (tappedImage.Type == "BasketballMatchDetail")
            {


                if (tappedImage.ParameterArray.Length >= 2)
                {
                }
            }
            else if (tappedImage.Type == "SoccerStanding")
            {

            }
            else if (tappedImage.Type == "BasketballStanding")
            {

            }
            else if (tappedImage.Type == "SoccerTeamDetail")
            {

            }
            else if (tappedImage.Type == "BasketballTeamDetail")
            {

            }
            else if (tappedImage.Type == "News")
            {
                if (tappedImage.ParameterArray.Length > 0)
                {
                    // The first parameter, trimmed, is passed to NewsPage and pushed onto this
                    // page's own navigation stack rather than modally.
                    Navigation.PushAsync(new NewsPage(tappedImage.ParameterArray[0].Trim()));

                }

            }
            else if (tappedImage.Type == "NewsList")
            {

                Navigation.PushAsync(new NewsListPage());

            }
            else if (tappedImage.Type == "Editors")
            {
                Navigation.PushModalAsync(new NavigationPage(new AuthorsMainPage()));
            }
            else if (tappedImage.Type == "EditorDetail")
            {
                if (tappedImage.ParameterArray.Length > 0)
                {
                    // The first parameter must parse as an integer author user id, e.g. " 42 "
                    // becomes 42 after trimming.
                    GetAuthor(Convert.ToInt32(tappedImage.ParameterArray[0].Trim()));
                }

            }
            else if (tappedImage.Type == "EditorCoupon")
            {
                if (tappedImage.ParameterArray.Length > 0)
                {
                    if (Application.Current.Properties["UserToken"] != null)
                    {


                        // Expects five parameters in fixed order: integer id, coupon text, title,
                        // total odds, author photo. Each is trimmed before use.
                        Models.AuthorsItems.RootCombosing authorCoupon = new Models.AuthorsItems.RootCombosing() { Id = Convert.ToInt32(tappedImage.ParameterArray[0].Trim()), CouponText = tappedImage.ParameterArray[1].Trim(), CouponTitle = tappedImage.ParameterArray[2].Trim(), TotalOdds = tappedImage.ParameterArray[3].Trim(), AuthorPhoto = tappedImage.ParameterArray[4].Trim() };
                        Navigation.PushAsync(new ComboPage(new ViewModels.CouponViewModel(authorCoupon)));

                    }
                    else
                    {
                        DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.KUPON_UYARI, jalraren.Resources.AppResources.TAMAM);

                    }

                }

            }



            else if (tappedImage.Type == "Simulation")
            {


            }
            else if (tappedImage.Type == "Toplist")
            {
                // The first parameter picks the same page as the matching sub-button for signed-in
                // users, or the matching alert when the token is null. An unrecognised value does
                // nothing.
                if (tappedImage.ParameterArray.Length > 0)
                {
                    if (Application.Current.Properties["UserToken"] != null)
                    {



                        string method = tappedImage.ParameterArray[0].Trim();

                        if (method == "UnderOver")
                        {
                            Navigation.PushModalAsync(new NavigationPage(new UnderOverTopPage()));

                        }
                        else if (method == "SpecialOdds")
                        {
                            Navigation.PushModalAsync(new NavigationPage(new SpecialOdds()));

                        }
                        else if (method == "Europe")
                        {
                            Navigation.PushModalAsync(new NavigationPage(new EuropeTopListPage()));

                        }
                        else if (method == "PopularBets")
                        {
                            Navigation.PushModalAsync(new NavigationPage(new PopularBetsPage()));

                        }
                    }
                    else
                    {
                        string method = tappedImage.ParameterArray[0].Trim();

                        if (method == "UnderOver")
                        {
                            DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ALT_UST_GORME, jalraren.Resources.AppResources.TAMAM);

                        }
                        else if (method == "SpecialOdds")
                        {
                            DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.DEGERLI_ORANLAR_GORME, jalraren.Resources.AppResources.TAMAM);

                        }
                        else if (method == "Europe")
                        {
                            DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.AVRUPA_TOP_LIST_GORME, jalraren.Resources.AppResources.TAMAM);

                        }
                        else if (method == "PopularBets")
                        {
                            DisplayAlert(jalraren.Resources.AppResources.UYARI, jalraren.Resources.AppResources.ORANI_DUSENLER_GORME, jalraren.Resources.AppResources.TAMAM);

                        }




                    }


                }
            }
            else if (tappedImage.Type == "UrlRedirect")
            {
                if (tappedImage.ParameterArray.Length > 0)
                {
                    // The first parameter must be an absolute URI, since the Uri constructor
                    // throws a UriFormatException on a relative string.
                    Device.OpenUri(new Uri(tappedImage.ParameterArray[0].Trim()));
                }
            }
            else if (tappedImage.Type == "LiveListPage")
            {


            }
            else if (tappedImage.Type == "SoccerDailyPage")
            {


            }
            else if (tappedImage.Type == "BasketballDailyPage")
            {


            }
            else if (tappedImage.Type == "BasketballMainList")
            {
                // The two main-list types hand menu indexes 3 and 2 to MainPage.NavigateFromMenu
                // through RootPage.
                RootPage.NavigateFromMenu(3);
            }
            else if (tappedImage.Type == "SoccerMainList")
            {
                RootPage.NavigateFromMenu(2);
            }
        }

        /// <summary>
        /// Signed-in users continue to CheckAgreement. A null token shows a fixed literal message
        /// instead of a resource string.
        /// </summary>
        private void btnUnderOver_Clicked(object sender, EventArgs e)
        {
            if (Application.Current.Properties["UserToken"] != null)
            {


                CheckAgreement();

            }
            else
            {
                DisplayAlert(jalraren.Resources.AppResources.UYARI, "Üye Girişi Yapın", jalraren.Resources.AppResources.TAMAM);


            }
        }

        /// <summary>
        /// Unlike the other feature buttons, the simulation page opens without checking the token.
        /// </summary>
        private void btnSimulation_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new SimulationMainSelectionPage()));
        }

        /// <summary>
        /// Opens a fixed web page through the platform's URI handler.
        /// </summary>
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.matchcenter.example/illegalehayir/"));
        }

        /// <summary>
        /// Registration and login both open modally inside their own NavigationPage.
        /// </summary>
        private void lblregister_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new RegisterPage()));
        }

        private void lblLogin_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new NavigationPage(new LoginPage()));
        }
        /// <summary>
        /// Fetches the published version info and compares the current platform's entry with the
        /// build's own version "38". Any string difference, older or newer, shows
        /// VersionUpdatePopup. The whole check is skipped when IosVersion is null, even on Android,
        /// and platforms other than Android and iOS get no popup.
        /// </summary>
        async private void ControlVersion()
        {
            try
            {
                var httpclient = new HttpClient();
                var json = await httpclient.GetStringAsync("https://images.matchcenter.example/Version/appversion38.json");
                Models.VersionCheck.ValueVersionch versionInfo = JsonConvert.DeserializeObject<Models.VersionCheck.ValueVersionch>(json);
                // The comparison is exact string inequality, e.g. a remote "39" or "37" both
                // trigger the popup, while "38" does not.
                string strVersion = "38";
                string MyVersionB = "38";
                if (versionInfo.IosVersion != null)
                {

                    int platform = 0;
                    switch (Xamarin.Forms.Device.RuntimePlatform)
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
                        if (versionInfo.AndroidVersion != strVersion)
                        {
                            await PopupNavigation.Instance.PushAsync(new VersionUpdatePopup(), true);
                        }


                    }
                    else if (platform == 2)
                    {

                        if (versionInfo.IosVersion != MyVersionB)
                        {


                            await PopupNavigation.Instance.PushAsync(new VersionUpdatePopup(), true);

                        }



                    }
                }





            }
            catch (Exception)
            {
            }


        }


        /// <summary>
        /// Chooses the store listing URL for the running platform. Only Android and iOS are given
        /// one.
        /// </summary>
        public void openAppStore()
        {

            string url = "";
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Device.Android:
                    url = "https://play.google.com/store/apps/details?id=com.example.matchcenter";

                    break;
                case Device.iOS:


                    url = "https://apps.apple.com/us/app/id0000000000#?platform=iphone";

                    break;

            }

            Device.OpenUri(new System.Uri(url));


        }

        private void imageslider_PositionChanged(object sender, PositionChangedEventArgs e)
        {
        }



        /// <summary>
        /// Downloads the full author list and scans it for the first entry whose UserId equals id,
        /// keeping it in Item2. The navigation sits outside the try, so it runs after a failed
        /// request or a missing match too, using whatever Item2 then holds.
        /// </summary>
        async private void GetAuthor(int id)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
               var json = await httpClient.GetStringAsync("https://api.matchcenter.example/api/Combo/Authors");
                Models.AuthorMainItem.RootAuthorsingMain authors = JsonConvert.DeserializeObject<Models.AuthorMainItem.RootAuthorsingMain>(json);
               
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

            Navigation.PushAsync(new AuthorsCouponsPage(new ViewModels.AuthorsCouponsModel(Item2)));
        }
    }


}
