using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DeviceHost;
using jalraren.Api;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms.Platform.Android;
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
        public DataSet Data => Api.Services.GetRequiredService<DataSet>();
        public Accounts Accounts => Api.Services.GetRequiredService<Accounts>();
        public User Demo => Accounts.Find("demo");

        public AppFixture()
        {
            Api = jalraren.Api.ApiServer.Start("http://127.0.0.1:0");
            HttpRedirect.Api = new Uri(Api.Urls.First());
            Device = new DeviceEngine();
        }

        // The app data of every start of this run, removed when the run ends.
        readonly string root = Path.Combine(Path.GetTempPath(), "jalraren-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>Starts the app through MainActivity with empty app data, as a fresh install; returns the first screen.</summary>
        public string Start()
        {
            var data = Path.Combine(root, Guid.NewGuid().ToString("N"));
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

        /// <summary>Taps the "[N] what" on the first line that holds the text and such a thing (by default its first tap).</summary>
        public string TapIn(string text, string what = "tap:")
        {
            var pattern = @"\[(\d+)\] " + Regex.Escape(what);
            var line = Device.Text.Split('\n').FirstOrDefault(l => l.Contains(text) && Regex.IsMatch(l, pattern));
            Assert.True(line != null, $"no line holds \"{text}\" and \"{what}\" on:\n{Device.Text}");
            return Device.Do("tap " + Regex.Match(line, pattern).Groups[1].Value);
        }

        /// <summary>The number the screen gives the first thing it shows as what (a picker "Date", a tap: text).</summary>
        public int Number(string what)
        {
            var found = Regex.Match(Device.Text, @"\[(\d+)\] " + Regex.Escape(what));
            Assert.True(found.Success, $"nothing shows \"{what}\" on:\n{Device.Text}");
            return int.Parse(found.Groups[1].Value);
        }

        /// <summary>Opens the date popup from the shown date, taps the day (in that month or the one before) and confirms.</summary>
        public string PickDate(DateTime shown, DateTime day)
        {
            Tap(shown.ToString("dd.MM.yyyy"));
            if (day.Month != shown.Month)
            {
                Tap("arrowleft.png");
            }
            Device.Do("tap " + Regex.Match(Device.Text, $@"\[(\d+)\] tap: {day.Day}$", RegexOptions.Multiline).Groups[1].Value);
            return Tap("\"OK\"");
        }

        /// <summary>Fills the open LoginPage and taps its button; returns the screen after it.</summary>
        public string LogIn(string user = "demo", string password = "demo1234")
        {
            Device.Do("type " + Device.Find("(E-mail or username)") + " " + user);
            Device.Do("type " + Device.Find("(Password)") + " " + password);
            return Tap("button \"Log in\"");
        }

        /// <summary>A fresh start, logged in as the seeded member from the header; returns the home screen.</summary>
        public string StartAsMember()
        {
            Start();
            Tap("\"Log in\"");
            return LogIn();
        }

        /// <summary>The app's saved property, null when there is none.</summary>
        public object Property(string key)
        {
            object value = null;
            MainLooper.Send(() => Xamarin.Forms.Application.Current.Properties.TryGetValue(key, out value));
            return value;
        }

        /// <summary>Sets the server's match clock until the returned value is disposed.</summary>
        public IDisposable Clock(Func<DateTime> clock)
        {
            var before = Data.Clock;
            Data.Clock = clock;
            return new Restore(() => Data.Clock = before);
        }

        sealed class Restore : IDisposable
        {
            readonly Action action;

            public Restore(Action action)
            {
                this.action = action;
            }

            public void Dispose() => action();
        }

        public void Dispose()
        {
            Api.StopAsync().Wait();
            try
            {
                Directory.Delete(root, true);
            }
            catch (IOException)
            {
                // The last app may still be writing its data; the system's temp cleanup takes the rest.
            }
        }
    }
}
