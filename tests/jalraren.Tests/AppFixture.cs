using System;
using System.IO;
using System.Linq;
using DeviceHost;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalraren.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// What the job tests run against: the backend stand-in in-process on a free loopback port, and the
    /// device that starts the app through its activity as the Host does. The app's data (saved
    /// Properties, device id) lives in a fresh folder for each start.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public WebApplication Api { get; }
        public DeviceEngine Device { get; }

        public AppFixture()
        {
            Api = jalraren.Api.ApiServer.Start("http://127.0.0.1:0");
            HttpRedirect.Api = new Uri(Api.Urls.First());
            Device = new DeviceEngine();
        }

        /// <summary>Starts the app through MainActivity with empty app data, as a fresh install; returns the first screen.</summary>
        public string Start()
        {
            var data = Path.Combine(Path.GetTempPath(), "jalraren-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("JALRAREN_DATA", data);
            return Device.Start(typeof(jalraren.Droid.MainActivity));
        }

        /// <summary>Starts the app again on the same app data, as after closing it.</summary>
        public string Restart()
        {
            return Device.Start(typeof(jalraren.Droid.MainActivity));
        }

        /// <summary>Taps the first numbered item whose line holds the text; returns the new screen.</summary>
        public string Tap(string text)
        {
            int number = Device.Find(text);
            Assert.True(number > 0, $"nothing to tap holds \"{text}\" on:\n{Device.Text}");
            return Device.Do("tap " + number);
        }

        public void Dispose()
        {
            Api.StopAsync().Wait();
        }
    }
}
