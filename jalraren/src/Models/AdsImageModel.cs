using Newtonsoft.Json;

namespace jalraren.Models
{
    /// <summary>
    /// The banner a placement shows (Adversite/GetAdversite?tag=...), read by AdsImage.
    /// </summary>
    public class AdsImageModel
    {
        public class Adversitement
        {
            public int Id { get; set; }
            public string AdPlace { get; set; }
            /// <summary>The banner image's URL.</summary>
            public string AdInner { get; set; }
            /// <summary>0 transparent, 1 AdBgColor1, 2 a radial gradient from AdBgColor1 to AdBgColor2.</summary>
            public int AdBgType { get; set; }
            public string AdBgColor1 { get; set; }
            public string AdBgColor2 { get; set; }
            /// <summary>1 and 2 open AdLink in the browser, 3 nothing, 4 an in-app route "Type;p1;p2...".</summary>
            public int AdType { get; set; }
            public string AdLink { get; set; }
        }

        public class RootAdversitement
        {
            [JsonProperty("Value")]
            public Adversitement Value { get; set; }
            [JsonProperty("ErrorCode")]
            public string ErrorCode { get; set; }
            [JsonProperty("ErrorMessage")]
            public string ErrorMessage { get; set; }
            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }
    }
}
