// Stands for Mono.Android's Android.Content (Context, Intent with string extras) and Android.Content.PM (manifest enums).
using System;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";
    }

    public class Intent
    {
        Bundle extras;

        // Null when the intent carries no extras, as on Android.
        public Bundle Extras => extras;

        public Intent PutExtra(string name, string value)
        {
            extras ??= new Bundle();
            extras.PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras?.GetString(name);
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenLayout = 0x100,
        UiMode = 0x200,
        ScreenSize = 0x400,
        SmallestScreenSize = 0x800
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        Nosensor = 5
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
