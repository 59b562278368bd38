// Stands for Mono.Android's Android.OS (Bundle, Build.VERSION), Android.Util.Log, Android.Runtime and Java.Lang.String.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value : null;
    }

    public enum BuildVersionCodes
    {
        O = 26,
        Tiramisu = 33
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }
}

namespace Android.Util
{
    // Logcat: lines go to System.Diagnostics.Trace under their tag.
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            Trace.WriteLine(msg, tag);
            return 0;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // Updates resource ids coming from library projects; the app links none, so there is nothing to update.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.Lang
{
    public class String
    {
        readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => value;
    }
}
