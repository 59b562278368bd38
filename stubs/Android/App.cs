// Stands for Mono.Android's Android.App: the activity with its lifecycle, the [Activity] attribute and notification channels.
using System;
using System.Diagnostics;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        static readonly Context application = new Context();
        readonly NotificationManager notificationManager = new NotificationManager();
        ScreenOrientation requestedOrientation;

        public Intent Intent { get; set; }

        public Context ApplicationContext => application;

        /// <summary>
        /// Here the setter only stores and traces the value, while on Android setting
        /// RequestedOrientation asks the system to put the activity in that orientation.
        /// </summary>
        public ScreenOrientation RequestedOrientation
        {
            get { return requestedOrientation; }
            set
            {
                requestedOrientation = value;
                Trace.WriteLine("orientation: " + value, "device");
            }
        }

        /// <summary>
        /// Any name other than NotificationService gives null in this stub, while Android returns
        /// the matching system service for each name it knows.
        /// </summary>
        public object GetSystemService(string name)
        {
            return name == NotificationService ? notificationManager : null;
        }

        // What Android calls; the device calls these public entry points.
        public void Create(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void NewIntent(Intent intent) => OnNewIntent(intent);

        public void Pause() => OnPause();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnPause()
        {
        }

        public virtual void OnBackPressed()
        {
            Trace.WriteLine("activity finished", "device");
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4
    }

    public class NotificationChannel
    {
        public NotificationChannel(Java.Lang.String id, Java.Lang.String name, NotificationImportance importance)
        {
            Id = id.ToString();
            Name = name.ToString();
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class NotificationManager
    {
        public void CreateNotificationChannel(NotificationChannel channel)
        {
            Trace.WriteLine($"notification channel: {channel.Id} \"{channel.Name}\" {channel.Importance}", "device");
        }
    }
}
