// Stand-in for the Xamarin.Essentials package (whose portable build throws off a device): the calls the app makes.
// SecureStorage keeps its values in secure-storage.json in the app data folder (JALRAREN_DATA, else ./jalraren-data);
// Browser records the address it is asked to open for the device stand-in to show.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        // Nothing to attach to off a device.
        public static void Init(object activity, object bundle)
        {
        }

        // No permission is ever requested here, so no answer is waited for.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults)
        {
        }
    }

    public static class SecureStorage
    {
        private static readonly object gate = new object();

        private static string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("JALRAREN_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "jalraren-data");
                return Path.Combine(folder, "secure-storage.json");
            }
        }

        public static Task<string> GetAsync(string key)
        {
            lock (gate)
            {
                Load().TryGetValue(key, out var value);
                return Task.FromResult(value);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            lock (gate)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (gate)
            {
                var values = Load();
                var removed = values.Remove(key);
                Save(values);
                return removed;
            }
        }

        private static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        private static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Trace.WriteLine("browser " + uri.OriginalString, "device");
            return Task.CompletedTask;
        }
    }
}
