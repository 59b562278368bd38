/*
 * Shows a server-chosen advertising banner inside a content view and turns a tap on it into in-app
 * navigation or a browser launch. Setting AdPlace starts GetBanner, which downloads the ad for
 * that tag, makes it the BindingContext and paints the background from its colour fields. The tap
 * handler reads AdType and AdLink back from that BindingContext and picks a page, an alert or an
 * external URL. The game entry path runs GetBalance, then CheckAgreement, then either the game
 * page or a promotion popup whose close event opens the same page. Amount and userid are shared
 * between these steps.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Newtonsoft.Json;
using jalraren.Models.MainLeagues;
using jalraren.Models;
using static jalraren.Models.AdsImageModel;
using Xamarin.Forms;
using jalraren.Views;
using jalraren.Models.AuthorMainItem;
using jalraren.ViewModels;
using jalraren.Models.AuthorsItems;
using jalraren.Resources;
using static jalraren.Models.UserModel;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Net;
using System.IO;

namespace jalraren
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AdsImage : ContentView
    {
        /// <summary>
        /// Bindable tag that identifies which ad to fetch; OnPropertyChanged reacts to each
        /// non-empty value by starting a new download, so changing it again replaces the banner and
        /// its BindingContext.
        /// </summary>
        public static readonly BindableProperty AdPlaceProperty = BindableProperty.Create(nameof(AdPlace), typeof(string), typeof(AdsImage), string.Empty, BindingMode.OneWay); public string AdPlace { get { return (string)GetValue(AdPlaceProperty); } set { SetValue(AdPlaceProperty, value); } }
        /// <summary>
        /// Scaling mode for the inner image, defaulting to AspectFit; OnPropertyChanged copies
        /// every change onto the adsimage element.
        /// </summary>
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(AdsImage), Aspect.AspectFit, BindingMode.OneWay); public Aspect Aspect { get { return (Aspect)GetValue(AspectProperty); } set { SetValue(AspectProperty, value); } }
        /// <summary>
        /// Coin balance filled in by GetBalance and later passed to GamePlayPage by both
        /// CheckAgreement and Popup_ClosePage.
        /// </summary>
        public decimal Amount { get; private set; }
        /// <summary>
        /// Set only by a successful GetBalance, so it keeps the int default of 0 until then;
        /// BuyCoinPage and AgreementPage receive whatever value it holds at that moment.
        /// </summary>
        int userid;
        /// <summary>
        /// Busy flag object used by the tap handler to ignore taps while an earlier tap is still
        /// being handled; it is created only once an AdPlace has been set.
        /// </summary>
        LoadingViewModelcs viewModel { get; set; }
        /// <summary>
        /// Routes property changes to the inner image or to a banner reload, and always ends by
        /// calling the base implementation so bindings and other listeners are still notified.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(AdPlace))
            {

                if (!string.IsNullOrEmpty(AdPlace) && AdPlace != "")
                {
                    // GetBanner is async void and returns at its first await, so the view model
                    // below is assigned straight away while the download continues in the
                    // background.
                    GetBanner(AdPlace);
                    viewModel = new LoadingViewModelcs();
                }
            }

            // The control's own HeightRequest is mirrored onto the inner image so the picture
            // takes the height given to the whole view.
            if (propertyName == "HeightRequest")
            {
                adsimage.HeightRequest = this.HeightRequest;
            }
            if (propertyName == "Aspect")
            {
                adsimage.Aspect = Aspect;
            }


            // Called last so the base class sees the change after the inner image has been
            // updated.
            base.OnPropertyChanged(propertyName);
        }
        public AdsImage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Downloads the ad for the given tag, deserializes it and applies it; any network or JSON
        /// failure is swallowed by the outer catch, leaving the view as it was.
        /// </summary>
        async void GetBanner(string AdPlace)
        {
            try
            {
                HttpClient newclient = new HttpClient();
                string responseData = await newclient.GetStringAsync("https://api.sportsbulletin.example/api/Adversite/GetAdversite?tag=" + AdPlace);
                // The tag is appended to the query string as given, without encoding.
                RootAdversitement adRoot = JsonConvert.DeserializeObject<RootAdversitement>(responseData);
                if (adRoot != null)
                {
                    // The ad object becomes the binding source for the XAML and is also what the
                    // tap handler casts back to Adversitement.
                    this.BindingContext = adRoot.Value;
                    try
                    {
                        if (adRoot.Value != null)
                        {
                            // AdBgType selects the background: 0 gives transparent, 1 gives a
                            // solid AdBgColor1, 2 gives a radial gradient, and any other value
                            // leaves the current background untouched.
                            switch (adRoot.Value.AdBgType)
                            {
                                case 0:
                                    this.BackgroundColor = Color.Transparent;
                                    break;
                                case 1:
                                    this.BackgroundColor = Color.FromHex(adRoot.Value.AdBgColor1);
                                    break;
                                // For a gradient the solid colour is cleared first, then a radial
                                // brush runs from AdBgColor1 at offset 0.1 to AdBgColor2 at offset
                                // 1.0, so the first colour fills the centre out to a tenth of the
                                // radius before blending.
                                case 2:
                                    this.BackgroundColor = Color.Transparent;
                                    RadialGradientBrush brush = new RadialGradientBrush()
                                    {
                                        GradientStops = new GradientStopCollection()
                                        {
                                            new GradientStop()
                                            {
                                                 Color = Color.FromHex(adRoot.Value.AdBgColor1),
                                                 Offset = 0.1f
                                            },
                                            new GradientStop()
                                            {
                                                 Color = Color.FromHex(adRoot.Value.AdBgColor2),
                                                 Offset = 1.0f
                                            },
                                        },
                                    };
                                    this.Background = brush;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A colour string that Color.FromHex cannot handle, or any other error
                        // while painting, falls back to a transparent background rather than
                        // losing the banner.
                        this.BackgroundColor = Color.Transparent;
                    }
                }
            }
            catch (Exception ex)
            {


            }
        }

        /// <summary>
        /// Handles a tap on the banner; AdType 1 and 2 open AdLink externally, 3 does nothing, and
        /// 4 treats AdLink as an in-app route of the form Type;param1;param2…
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                // While Run is set, further taps are ignored, which prevents the same page being
                // pushed twice by quick double taps.
                if (!viewModel.Run)
                {
                    viewModel.Start();
                    try
                    {
                        // If no banner has loaded yet, the cast yields null; the resulting
                        // exception is caught by the inner catch, so Stop below still runs.
                        switch ((this.BindingContext as Adversitement).AdType)
                        {
                            case 1:
                                Device.OpenUri(new Uri((this.BindingContext as Adversitement).AdLink));

                                break;
                            case 2:
                                Device.OpenUri(new Uri((this.BindingContext as Adversitement).AdLink));

                                break;
                            case 3:
                                break;
                            // For example an AdLink of "SoccerMatchDetail;123;abc" gives Type
                            // "SoccerMatchDetail" and ParameterArray ["123","abc"]; a link without
                            // any ';' gives an empty ParameterArray.
                            case 4:
                                CarouselData target = new CarouselData();
                                string[] linkParts = (this.BindingContext as Adversitement).AdLink.Split(';');
                                target.Type = linkParts[0];
                                // Split always returns at least one element, so the length here is
                                // zero or more and never negative.
                                target.ParameterArray = new string[linkParts.Length - 1];
                                if (linkParts.Length > 1)
                                {
                                    for (int i = 1; i < linkParts.Length; i++)
                                    {
                                        target.ParameterArray[i - 1] = linkParts[i];
                                    }
                                }
                                // Each route checks that enough parameters are present before
                                // indexing; a break on a short array leaves the switch, so the tap
                                // ends silently.
                                if (target.Type == "SoccerMatchDetail")
                                {
                                    if (target.ParameterArray.Length < 2)
                                        break;

                                    // The first parameter is prefixed into a full event id, so
                                    // "123" becomes "sr:sport_event:123"; the second parameter is
                                    // passed through unchanged.
                                    await Navigation.PushAsync(new NewCouruselViewTest("sr:sport_event:" + target.ParameterArray[0], "v", "", target.ParameterArray[1], "SOCCER", "YES", false));
                                }
                                else if (target.Type == "BasketballMatchDetail")
                                {
                                    if (target.ParameterArray.Length < 2)
                                        break;
                                    await Navigation.PushAsync(new NewBasketballCouruselView("sr:sport_event:" + target.ParameterArray[0], "v", "", target.ParameterArray[1], "BASKETBALL", "YES", false));
                                }
                                else if (target.Type == "SoccerStanding")
                                {
                                    if (target.ParameterArray.Length < 2)
                                        break;
                                    // One specific competition id opens its own modal page instead
                                    // of the generic league page; the second parameter becomes
                                    // true only when it trims to exactly "true".
                                    if (target.ParameterArray[0].Trim() == "58428")
                                    {
                                        await Navigation.PushModalAsync(new NavigationPage(new Euro2020Page(target.ParameterArray[0].Trim(), target.ParameterArray[1].Trim() == "true" ? true : false)));
                                    }
                                    else
                                    {
                                        // The generic league page needs a third parameter, so this
                                        // check comes after the special case, which needs only
                                        // two.
                                        if (target.ParameterArray.Length < 3)
                                            break;
                                        await Navigation.PushAsync(new LeaguesPage(target.ParameterArray[0].Trim(), target.ParameterArray[1].Trim(), target.ParameterArray[2].Trim(),false));
                                    }
                                }
                                else if (target.Type == "BasketballStanding")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    MainLeague league = new MainLeague()
                                    {
                                        LeagueId = Convert.ToInt32(target.ParameterArray[0]),
                                        LeagueFlag = target.ParameterArray[1],
                                        LeagueName = target.ParameterArray[2]
                                    };
                                    await Navigation.PushAsync(new NewBasketballLeagues(league.LeagueId.ToString(), league.LeagueFlag, league.LeagueName, false));
                                }
                                else if (target.Type == "SoccerTeamDetail")
                                {
                                    if (target.ParameterArray.Length < 4)
                                        break;
                                    // Team routes need four parameters; the first is prefixed into
                                    // a competitor id, e.g. "45" becomes "sr:competitor:45", and
                                    // all four are trimmed.
                                    await Navigation.PushAsync(new TeamCaouruselPage("sr:competitor:" + target.ParameterArray[0].Trim(), target.ParameterArray[1].Trim(), target.ParameterArray[2].Trim(), target.ParameterArray[3].Trim()));
                                }
                                else if (target.Type == "BasketballTeamDetail")
                                {
                                    if (target.ParameterArray.Length < 4)
                                        break;
                                    await Navigation.PushAsync(new BasketballTeamDetails("sr:competitor:" + target.ParameterArray[0].Trim(), target.ParameterArray[1].Trim(), target.ParameterArray[2].Trim(), target.ParameterArray[3].Trim()));
                                }
                                else if (target.Type == "News")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    await Navigation.PushAsync(new NewsPage(target.ParameterArray[0].Trim()));
                                }
                                else if (target.Type == "NewsList")
                                {
                                    NavigationPage navigationPage = new NavigationPage(new NewsListPage());
                                    // The list page is wrapped in its own NavigationPage so it
                                    // gets a bar with a fixed dark colour while shown modally.
                                    navigationPage.BarBackgroundColor = Color.FromHex("#282828");
                                    await Navigation.PushModalAsync(navigationPage);
                                }
                                else if (target.Type == "Editors")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new AuthorsMainPage()));
                                }
                                else if (target.Type == "EditorDetail")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    // GetAuthor is async void and not awaited, so Stop below can
                                    // run before the author page is pushed.
                                    GetAuthor(Convert.ToInt32(target.ParameterArray[0].Trim()));
                                }
                                else if (target.Type == "EditorCoupon")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    // A stored UserToken stands for a signed-in user; without one
                                    // an alert is shown instead of the coupon page.
                                    if (Application.Current.Properties["UserToken"] != null)
                                    {
                                        // The coupon is rebuilt from the link parameters in fixed
                                        // order: id, text, title, total odds and author photo.
                                        RootCombosing coupon = new RootCombosing()
                                        {
                                            Id = Convert.ToInt32(target.ParameterArray[0].Trim()),
                                            CouponText = target.ParameterArray[1].Trim(),
                                            CouponTitle = target.ParameterArray[2].Trim(),
                                            TotalOdds = target.ParameterArray[3].Trim(),
                                            AuthorPhoto = target.ParameterArray[4].Trim(),
                                        };
                                        await Navigation.PushAsync(new ComboPage(new CouponViewModel(coupon)));
                                    }
                                    else
                                        await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.KUPON_UYARI, AppResources.TAMAM);
                                }
                                else if (target.Type == "Simulation")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new SimulationMainSelectionPage()));
                                }
                                else if (target.Type == "Toplist")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    // Signed-in users get the requested top list as a modal page;
                                    // others get a matching warning; an unknown list name does
                                    // nothing in either case.
                                    if (Application.Current.Properties["UserToken"] != null)
                                    {
                                        switch (target.ParameterArray[0].Trim())
                                        {
                                            case "UnderOver":
                                                await Navigation.PushModalAsync(new NavigationPage(new UnderOverTopPage()));
                                                break;
                                            case "SpecialOdds":
                                                await Navigation.PushModalAsync(new NavigationPage(new SpecialOdds()));
                                                break;
                                            case "Europe":
                                                await Navigation.PushModalAsync(new NavigationPage(new EuropeTopListPage()));
                                                break;
                                            case "PopularBets":
                                                await Navigation.PushModalAsync(new NavigationPage(new PopularBetsPage()));
                                                break;
                                            default:
                                                break;
                                        }

                                    }
                                    else
                                    {
                                        switch (target.ParameterArray[0].Trim())
                                        {
                                            case "UnderOver":
                                                await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.ALT_UST_GORME, AppResources.TAMAM);
                                                break;
                                            case "SpecialOdds":
                                                await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.DEGERLI_ORANLAR_GORME, AppResources.TAMAM);
                                                break;
                                            case "Europe":
                                                await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.AVRUPA_TOP_LIST_GORME, AppResources.TAMAM);
                                                break;
                                            case "PopularBets":
                                                await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.ORANI_DUSENLER_GORME, AppResources.TAMAM);
                                                break;
                                            default:
                                                break;
                                        }
                                    }

                                }
                                else if (target.Type == "UrlRedirect")
                                {
                                    if (target.ParameterArray.Length == 0)
                                        break;
                                    // Opens an absolute URL taken from the first parameter; new
                                    // Uri throws on a relative or malformed value and the inner
                                    // catch absorbs it.
                                    Device.OpenUri(new Uri(target.ParameterArray[0].Trim()));
                                }
                                else if (target.Type == "LiveListPage")
                                {
                                    // The three daily and live routes open the same tabbed matches
                                    // page and differ only in the index passed to it.
                                    await Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(0)));
                                }
                                else if (target.Type == "SoccerDailyPage")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(2)));
                                }
                                else if (target.Type == "BasketballDailyPage")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new TabbedMatchesPage(3)));
                                }
                                else if (target.Type == "BasketballMainList")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new BasketballLeagues()));
                                }
                                else if (target.Type == "SoccerMainList")
                                {
                                    // The football league list (LeaguesMainPage in older code) is SoccerLeagues, as menu id 2.
                                    await Navigation.PushModalAsync(new NavigationPage(new SoccerLeagues()));
                                }
                                else if (target.Type == "WinnersList")
                                {
                                    // Without a token this route does nothing at all, with no
                                    // alert.
                                    if (Application.Current.Properties["UserToken"] != null)
                                        await Navigation.PushModalAsync(new NavigationPage(new WinnerUsersPage()));
                                }
                                else if (target.Type == "GamePlayPage")
                                {
                                    if (Application.Current.Properties["UserToken"] != null)
                                    {
                                        // Starts the chain GetBalance, then CheckAgreement, which
                                        // decides between the game, the promotion popup and the
                                        // agreement page.
                                        await GetBalance();
                                    }
                                    else
                                    {
                                        await App.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.UYE_OL_OYUN, AppResources.TAMAM);
                                    }
                                }
                                else if (target.Type == "GameAwardsPage")
                                {
                                    await Navigation.PushAsync(new AwardsPage());
                                }
                                else if (target.Type == "BuyCoinPage")
                                {
                                    if (Application.Current.Properties["UserToken"] != null)
                                    {
                                        // Passes the current userid, which is still 0 unless
                                        // GetBalance has succeeded earlier on this control.
                                        await Navigation.PushAsync(new BuyCoinPage(userid));
                                    }
                                    else
                                    {
                                        // The alert is not awaited, so the handler continues and
                                        // stops the busy flag while the dialog is still open.
                                        App.Current.MainPage.DisplayAlert(AppResources.UYARI, "Satın Alım Yapmak İçin Üye Olun!", AppResources.TAMAM);
                                    }
                                }
                                else if (target.Type == "DailyPage")
                                {
                                    await Navigation.PushModalAsync(new NavigationPage(new NewMatchListPage()));
                                }
                                // Leaves the AdType switch after any route of type 4, including
                                // one whose Type matched none of the names.
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    // Clears the busy flag after the inner try, whether navigation succeeded or
                    // threw, so the banner accepts taps again.
                    viewModel.Stop();
                }
            }
            catch (Exception ex)
            {

            }

        }


        /// <summary>
        /// Fetches the signed-in user's balance with the stored token as a bearer header, stores
        /// Amount and userid, then runs CheckAgreement; any failure stops the chain silently.
        /// </summary>
        async Task GetBalance()
        {
            try
            {
                HttpClient newclient1 = new HttpClient();
                newclient1.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                string balance = await newclient1.GetStringAsync("https://api.sportsbulletin.example/api/Balance/GetUserBalance");
                RootUserBalance userBalance = JsonConvert.DeserializeObject<RootUserBalance>(balance);
                // These two fields must be set before CheckAgreement, because both the game page
                // and the agreement page are built from them.
                Amount = (decimal)userBalance.Value.Amount;
                userid = userBalance.Value.UserId;
                await CheckAgreement();

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Downloads the full author list and opens the coupons page for the first author whose
        /// UserId equals id; if none matches, nothing happens.
        /// </summary>
        async void GetAuthor(int id)
        {
            try
            {
                HttpClient newclient = new HttpClient();
                string responseData = await newclient.GetStringAsync("https://api.sportsbulletin.example/api/Combo/Authors");
                RootAuthorsingMain authorsRoot = JsonConvert.DeserializeObject<RootAuthorsingMain>(responseData);

                foreach (var item in authorsRoot.Value.RootAuthorsing)
                {
                    if (id == item.UserId)
                    {
                        // The push is not awaited, and the return stops the search after the first
                        // match.
                        Navigation.PushAsync(new AuthorsCouponsPage(new AuthorsCouponsModel(item)));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {


            }
        }

        /// <summary>
        /// Asks the server whether the user has accepted the game terms and routes on the answer; a
        /// missing Value is treated the same as not accepted.
        /// </summary>
        async Task CheckAgreement()
        {
            try
            {
                HttpClient newclient = new HttpClient();
                newclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                string response = await newclient.GetStringAsync("https://api.sportsbulletin.example/api/Game/GetGameTerm");
                RootUserGameTerms resultData = JsonConvert.DeserializeObject<RootUserGameTerms>(response);
                if (resultData.Value != null)
                {
                    if (resultData.Value.Accepted)
                    {
                        // PromotionWatch acts as a seen-once flag: when the key exists the game
                        // opens directly, otherwise the promotion popup is shown first.
                        if (Application.Current.Properties.ContainsKey("PromotionWatch"))
                        {
                            NavigationPage page = new NavigationPage(new GamePlayPage(Amount, userid));
                            page.BarBackgroundColor = Color.FromHex("#111113");
                            page.BarTextColor = Color.White;
                            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(page);
                        }
                        else
                        {
                            PromotionPagePopup popup = new PromotionPagePopup();
                            // The popup's ClosePage event is what opens the game in this branch,
                            // through Popup_ClosePage.
                            popup.ClosePage += Popup_ClosePage;
                            await PopupNavigation.Instance.PushAsync(popup);
                            // The key is stored after the popup is pushed, so every later entry
                            // skips the popup; only the key's presence is checked, not its value.
                            Application.Current.Properties["PromotionWatch"] = true.ToString();
                        }
                    }
                    else
                    {
                        // The answer is true only for the first button; declining leaves the user
                        // where they are.
                        bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);
                        if (answer)
                        {
                            await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                        }
                    }
                }
                else
                {
                    bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.SOZLESME_OKU_ONAY, AppResources.TAMAM, AppResources.KAPAT);
                    if (answer)
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the game page after the promotion popup closes, using the Amount and userid stored
        /// by GetBalance, with the same bar colours as the direct path.
        /// </summary>
        private void Popup_ClosePage(object sender, EventArgs e)
        {
            NavigationPage page = new NavigationPage(new GamePlayPage(Amount, userid));
            page.BarBackgroundColor = Color.FromHex("#111113");
            page.BarTextColor = Color.White;
            // The push is not awaited, since this event handler returns void.
            Navigation.PushModalAsync(page);
        }
    }
}
