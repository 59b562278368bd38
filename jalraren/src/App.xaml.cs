/*
 * Starts the app by choosing and saving the UI language, forcing number and date formatting to
 * tr-TR, registering MockDataStore with the dependency service and showing MainPage. It also holds
 * the notification hub constants and static banner settings that pages read.
 */
using jalraren.Services;
using jalraren.Views;
using System.Globalization;
using Xamarin.Forms;

namespace jalraren
{
    public partial class App : Application
    {
        public const string SenderID = "<firebase-sender-id>";
        public const string ListenConnectionString = "Endpoint=sb://notificationhub-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<listen-access-key>";
        public const string NotificationHubName = "<notification-hub-name>";
        public const string PackageName = "com.example.bettingnews";
        // Read by the basketball league page's banner: whether pages show a banner ad, and the
        // screen height it pads by.
        public static bool pageBanner;
        public static double screenHeight;

        public App()
        {
            Device.SetFlags(new[] { "MediaElement_Experimental" });

            // A saved Language value wins over the device setting. Formatting culture is forced to
            // tr-TR in every branch, and only the UI culture follows the choice.
            if (Application.Current.Properties.ContainsKey("Language"))
            {
                CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture(Application.Current.Properties["Language"].ToString());
            }
            else
            {
                // On first run, the device UI culture is kept only if it is one of these five. For
                // example, de-DE falls back to en-GB, while es-ES is kept. The choice is stored so
                // later starts take the branch above.
                if (CultureInfo.CurrentUICulture.Name != "ru-RU" && CultureInfo.CurrentUICulture.Name != "tr-TR" && CultureInfo.CurrentUICulture.Name != "en-GB" && CultureInfo.CurrentUICulture.Name != "es-ES" && CultureInfo.CurrentUICulture.Name != "ar-SA")
                {
                    CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                    CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-GB");
                    App.Current.Properties["Language"] = "en-GB";
                }
                else
                {
                    CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                    App.Current.Properties["Language"] = CultureInfo.CurrentUICulture.Name;
                }
                // Persists Language across restarts; it is not awaited.
                Application.Current.SavePropertiesAsync();
            }

            InitializeComponent();
            DependencyService.Register<MockDataStore>();
            MainPage = new MainPage();            
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
