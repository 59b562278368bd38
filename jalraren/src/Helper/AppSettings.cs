using System.Diagnostics;
using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// The address of the web site; ad values are links relative to it.
    /// </summary>
    public static class App_Constants
    {
        public const string WEB_URL = "https://www.sportsnews.example/";
    }

    /// <summary>
    /// The base address of the API, ending with its "api/" path.
    /// </summary>
    public static class Data
    {
        public const string baseUri = "https://api.example/api/";
    }

    /// <summary>
    /// Premium users see no ad banner; nothing grants premium, so every user is a plain one.
    /// </summary>
    public static class Settings
    {
        public static bool Premium { get; set; }
    }

    public static class Strings
    {
        public const string banner = "<admob-banner-unit-id>";
    }

    public static class StorageCheck
    {
        /// <summary>
        /// The user's saved sub-currency id, or "" when none is saved.
        /// </summary>
        public static string storageGetSubCurrencyId()
        {
            return Application.Current.Properties.ContainsKey("SubCurrencyId") ? Application.Current.Properties["SubCurrencyId"].ToString() : "";
        }
    }

    /// <summary>
    /// Error reports: written to the debug output with the place they come from.
    /// </summary>
    public static class Crash
    {
        public static void SendErrorDataService(string source, string message, string stackTrace, string tag)
        {
            Debug.WriteLine(tag + ": " + source + ": " + message + "\n" + stackTrace);
        }
    }
}
