// Stands for the Google Play services bindings (GoogleApiAvailability, MobileAds) and CarouselView.FormsPlugin's Android renderer.
using Android.Content;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    // The device has Google Play services.
    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) => errorCode != ConnectionResult.Success;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
    }
}

namespace Android.Gms.Ads
{
    // Ads show nothing and never pay.
    public static class MobileAds
    {
        public static void Initialize(Context context)
        {
        }
    }
}

namespace CarouselView.FormsPlugin.Android
{
    // Registers the plug-in's renderer; nothing is rendered here.
    public static class CarouselViewRenderer
    {
        public static void Init()
        {
        }
    }
}
