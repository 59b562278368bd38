/*
 * Android entry activity for a Xamarin.Forms app. It initializes the popup, Essentials, Forms,
 * ads, image-loading and carousel plugins, loads the App, then requires Google Play Services and
 * registers a notification channel. Intents carrying a "TargetPage" extra and up to five "ParamN"
 * extras are turned into a CarouselData and passed to the NewItemsPage tap handler, with MainPage
 * rebuilt when needed. GetBalance fills Amount and userid from the balance endpoint and then calls
 * CheckAgreement, which uses them to open the game page, the promotion popup or the agreement
 * page. Shared state includes the static instance and the Application properties "UserToken" and
 * "PromotionWatch".
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using System.Threading.Tasks;
using jalraren.Models;
using Newtonsoft.Json;
using jalraren.Views;
using System.Net.Http;
using System.Net.Http.Headers;
using Android.Util;
using Android.Gms.Common;
using System.Threading.Tasks;
using Xamarin.Forms;
using Android.Util;
using System.Collections.Generic;
using Android.App;
using Android.Gms.Common;
using Android.Content;
using Android.Util;
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Net.Http;
using static jalraren.Models.UserModel;
using System.Net.Http.Headers;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Application = Xamarin.Forms.Application;

namespace jalraren.Droid
{
    /// <summary>
    /// SingleTop means an intent aimed at a running instance arrives through OnNewIntent rather
    /// than a new activity. The listed configuration changes are handled without a restart.
    /// Nosensor is the starting orientation, and the messaging subscriptions in OnCreate override
    /// it.
    /// </summary>
    [Activity(Label = "JalraRen", Icon = "@drawable/ic_launcher", LaunchMode = LaunchMode.SingleTop, Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.UiMode | ConfigChanges.ScreenSize | ConfigChanges.SmallestScreenSize, ScreenOrientation = ScreenOrientation.Nosensor)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Set to the most recently created activity at the start of OnCreate.
        /// </summary>
        public static MainActivity instance;

        /// <summary>
        /// Yields null when the current MainPage is not a MainPage.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;

        /// <summary>
        /// Stays 0 until GetBalance succeeds, and is passed to GamePlayPage and AgreementPage.
        /// </summary>
        private int userid;
        public decimal Amount
        {
            get; private set;
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            instance = this;

            // Popup init and the two layout resources are set before base.OnCreate so the Forms
            // activity can use them during its own setup.
            Rg.Plugins.Popup.Popup.Init(this);
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            Android.Gms.Ads.MobileAds.Initialize(ApplicationContext);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(enableFastRenderer: true);
            CarouselView.FormsPlugin.Android.CarouselViewRenderer.Init();


            // The App is loaded before the Play Services check, so a missing service throws after
            // the UI already exists.
            LoadApplication(new App());
            if (!IsPlayServiceAvailable())
            {
                throw new Exception("This device does not have Google Play Services and cannot receive push notifications.");
            }
            // Not awaited, so any exception inside it is not observed here.
            CreateNotificationChannelAsync();
            // Only messages sent by a NewSimulationAnimationPage are handled; one forces landscape
            // and the other forces portrait.
            Xamarin.Forms.MessagingCenter.Subscribe<NewSimulationAnimationPage>(this, "allowLandScapePortrait", (sender) =>
            {
                RequestedOrientation = ScreenOrientation.Landscape;
            });
            Xamarin.Forms.MessagingCenter.Subscribe<NewSimulationAnimationPage>(this, "preventLandScape", (sender) =>
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            });

            // The launch intent goes through the same routing as later intents, so a notification
            // that starts the app also navigates.
            OnNewIntent(Intent);
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Without extras, nothing is routed and only the base handler runs.
            if (intent.Extras != null)
            {
                var page = intent.GetStringExtra("TargetPage");
                List<string> parameters = new List<string>();
                // Parameters are collected in order, and empty ones are skipped without keeping
                // their slot. For example, Param1 empty and Param2 "x" gives the array ["x"].
                if (!string.IsNullOrEmpty(intent.GetStringExtra("Param1")))
                {
                    parameters.Add(intent.GetStringExtra("Param1"));
                }
                if (!string.IsNullOrEmpty(intent.GetStringExtra("Param2")))
                {
                    parameters.Add(intent.GetStringExtra("Param2"));
                }
                if (!string.IsNullOrEmpty(intent.GetStringExtra("Param3")))
                {
                    parameters.Add(intent.GetStringExtra("Param3"));
                }
                if (!string.IsNullOrEmpty(intent.GetStringExtra("Param4")))
                {
                    parameters.Add(intent.GetStringExtra("Param4"));
                }
                if (!string.IsNullOrEmpty(intent.GetStringExtra("Param5")))
                {
                    parameters.Add(intent.GetStringExtra("Param5"));
                }

                try
                {
                    try
                    {
                        // A null, empty or whitespace TargetPage leaves navigation unchanged.
                        if (!string.IsNullOrWhiteSpace(page))
                        {
                            // The casts require MainPage to be a FlyoutPage whose Detail is a
                            // NavigationPage. Any other shape throws and ends up in the catch
                            // below.
                            NewItemsPage newitems = ((NavigationPage)((FlyoutPage)Application.Current.MainPage as MainPage).Detail).CurrentPage as NewItemsPage;
                            // If NewItemsPage is not on top, or any modal page is open, MainPage
                            // is rebuilt. If the fresh detail's current page is still not a
                            // NewItemsPage, newitems stays null and the call below throws into the
                            // catch.
                            if (newitems == null)
                            {
                                Application.Current.MainPage = new MainPage();
                                newitems = ((NavigationPage)((FlyoutPage)Application.Current.MainPage as MainPage).Detail).CurrentPage as NewItemsPage;
                            }
                            else if (Application.Current.NavigationProxy.ModalStack.ToList().Count > 0)
                            {
                                Application.Current.MainPage = new MainPage();
                                newitems = ((NavigationPage)((FlyoutPage)Application.Current.MainPage as MainPage).Detail).CurrentPage as NewItemsPage;
                            }
                            // A new Button stands in for a tapped control. Its BindingContext
                            // carries the target page name in Type and the collected parameters in
                            // ParameterArray.
                            var button = new Xamarin.Forms.Button();
                            button.BindingContext = new CarouselData() { Type = page };
                            ((CarouselData)button.BindingContext).ParameterArray = new string[parameters.Count];
                            // Copies the collected parameters into ParameterArray in order; the
                            // array length equals the number of non-empty parameters.
                            for (int i = 0; i < parameters.Count; i++)
                            {
                                ((CarouselData)button.BindingContext).ParameterArray[i] = parameters[i];
                            }
                            newitems.TapGestureRecognizer_Tapped_1(button, new System.EventArgs());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any routing failure falls back to a fresh MainPage.
                        Application.Current.MainPage = new MainPage();
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch handles an exception thrown while building MainPage in the
                    // inner catch, by trying once more.
                    Application.Current.MainPage = new MainPage();
                }

            }
            base.OnNewIntent(intent);
        }

        /// <summary>
        /// Returns true only for ConnectionResult.Success. Otherwise it logs either the resolvable
        /// error text or a generic message, and returns false.
        /// </summary>
        bool IsPlayServiceAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    Log.Debug(AppConstants.DebugTag, GoogleApiAvailability.Instance.GetErrorString(resultCode));
                }
                else
                {
                    Log.Debug(AppConstants.DebugTag, "This device is not supported");
                }
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Runs only on Android O and later. The configured name serves as both channel id and
        /// visible name, with default importance and an empty description.
        /// </summary>
        async Task CreateNotificationChannelAsync()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channelNameJava = new Java.Lang.String(AppConstants.NotificationChannelName);
                string channelDescription = string.Empty;
                var channel = new NotificationChannel(channelNameJava, channelNameJava, NotificationImportance.Default)
                {
                    Description = channelDescription
                };

                var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                notificationManager.CreateNotificationChannel(channel);

            }
        }

        /// <summary>
        /// SendBackPressed gives open popups the back press first; the callback runs the normal
        /// activity back handling. Exceptions from either are caught and ignored.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                Rg.Plugins.Popup.Popup.SendBackPressed(() =>
                {
                    base.OnBackPressed();
                });
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// async void, so callers cannot await it. A missing "UserToken" property, an HTTP failure
        /// or a bad JSON response lands in the empty catch, and Amount and userid keep their
        /// previous values.
        /// </summary>
        private async void GetBalance()
        {

            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var json = await client.GetStringAsync("https://api.service.example/api/Balance/GetUserBalance");
                RootUserBalance userbalance = JsonConvert.DeserializeObject<RootUserBalance>(json);
                Amount = userbalance.Value.Amount;
                userid = userbalance.Value.UserId;
                // Runs only after Amount and userid are set, because CheckAgreement passes both on
                // to the pages it opens.
                CheckAgreement();
            }
            catch (Exception ex)
            {

            }
        }

        private async void CheckAgreement()
        {

            try
            {
                HttpClient client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var json = await client.GetStringAsync("https://api.service.example/api/Game/GetGameTerm");
                RootUserGameTerms usergameterm = JsonConvert.DeserializeObject<RootUserGameTerms>(json);
                // A missing Value and a not-accepted term both lead to the same confirmation
                // alert.
                if (usergameterm.Value != null)
                {
                    if (usergameterm.Value.Accepted)
                    {
                        // Only the presence of "PromotionWatch" matters, not its stored value. The
                        // first time, the promotion popup is shown and the flag is set; later runs
                        // go straight to GamePlayPage.
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("PromotionWatch"))
                        {
                            NavigationPage navigationPage = new NavigationPage(new GamePlayPage(Amount, userid));
                            await Application.Current.MainPage.Navigation.PushModalAsync(navigationPage);
                        }
                        else
                        {
                            PromotionPagePopup promotionPage = new PromotionPagePopup();
                            // The handler is attached before the push, so closing the popup opens
                            // the game page.
                            promotionPage.ClosePage += Popup_ClosePage;
                            await PopupNavigation.Instance.PushAsync(promotionPage, true);
                            // The flag is written after the popup push completes, not after the
                            // popup is closed.
                            Xamarin.Forms.Application.Current.Properties["PromotionWatch"] = true.ToString();
                        }


                    }
                    else
                    {
                        // Returns true for the OK button. Only then is the agreement page opened
                        // modally for the current userid.
                        var action = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AlertMessages.Alert, AlertMessages.AlertAgree, AlertMessages.OK, AlertMessages.Kapat);
                        if (action)
                        {
                            await Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                        }
                    }
                }
                else
                {
                    var action = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(AlertMessages.Alert, AlertMessages.AlertAgree, AlertMessages.OK, AlertMessages.Kapat);
                    if (action)
                    {
                        await Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new AgreementPage(userid)));
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens GamePlayPage using the Amount and userid in effect when the popup closes. The
        /// modal push is not awaited.
        /// </summary>
        private void Popup_ClosePage(object sender, EventArgs e)
        {
            NavigationPage navigationPage = new NavigationPage(new GamePlayPage(Amount, userid));
            Application.Current.MainPage.Navigation.PushModalAsync(navigationPage);
        }
    }


}
