// Stand-in for the code-only plug-in packages the app calls: Xam.Plugin.Connectivity (always connected),
// Xam.Plugin.DeviceInfo (a stable device id) and Xam.Plugins.TextToSpeech (speech is recorded, not played).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        public bool IsConnected => true;
    }
}

namespace Plugin.DeviceInfo.Abstractions
{
    public interface IDeviceInfo
    {
        string Id { get; }
    }
}

namespace Plugin.DeviceInfo
{
    public class CrossDeviceInfo : IDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new CrossDeviceInfo();

        // JALRAREN_DEVICE_ID, else an id made once and kept in "device-id" in the app data folder
        // (JALRAREN_DATA, else ./jalraren-data).
        public string Id => LoadId();

        private static string LoadId()
        {
            var setting = Environment.GetEnvironmentVariable("JALRAREN_DEVICE_ID");
            if (!string.IsNullOrEmpty(setting))
            {
                return setting;
            }
            var folder = Environment.GetEnvironmentVariable("JALRAREN_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "jalraren-data");
            var file = Path.Combine(folder, "device-id");
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(file, Guid.NewGuid().ToString("N").Substring(0, 16));
            }
            return File.ReadAllText(file).Trim();
        }
    }
}

namespace Plugin.TextToSpeech
{
    public class CrossTextToSpeech
    {
        public static CrossTextToSpeech Current { get; } = new CrossTextToSpeech();

        public Task Speak(string text, object crossLocale = null, float? pitch = null, float? speakRate = null, float? volume = null, CancellationToken cancelToken = default)
        {
            Trace.WriteLine("speak " + text, "device");
            return Task.CompletedTask;
        }
    }
}
