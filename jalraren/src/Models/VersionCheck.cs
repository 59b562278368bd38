/*
 * Holds the current iOS and Android version strings plus a message, nested inside VersionCheck.
 */
namespace jalraren.Models
{
    public class VersionCheck
    {
        public class ValueVersionch
        {
            public string IosVersion { get; set; }
            public string AndroidVersion { get; set; }
            public string Message { get; set; }
        }
    }
}
