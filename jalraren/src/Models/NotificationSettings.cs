/*
 * Describes per-event notification choices for a device, identified by UUID, Platform and EventId,
 * and a root type holding an observable list of them. Most JsonProperty names differ from the
 * property names, so the serialized form uses the API keys rather than the C# names.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace jalraren.Models
{ 
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly; it only groups the
    /// two nested types.
    /// </summary>
    class NotificationSettingsGroup
    {
        public class NotificationSettings
        {
            /// <summary>
            /// New instances start with Goal, Red and VAR on and every other listed option off.
            /// GoalY is not set here and keeps its default of false.
            /// </summary>
            public NotificationSettings()
            {
                OneOver = false;
                Over = false;
                FiveCorner = false;
                EightCorner = false;
                HTOver = false;
                HomeOver = false;
                AwayOver = false;
                bettor = false;
                Goal = true;
                Red = true;
                VAR = true;
            }

            [JsonProperty("UUID")]
            public string UUID { get; set; }

            [JsonProperty("Platform")]
            public string Platform { get; set; }

            [JsonProperty("EventId")]
            public string EventId { get; set; }

            [JsonProperty("Ms15O")]
            public bool OneOver { get; set; }

            [JsonProperty("Ms25O")]
            public bool Over { get; set; }

            [JsonProperty("Corner5O")]
            public bool FiveCorner { get; set; }

            [JsonProperty("Corner8O")]
            public bool EightCorner { get; set; }

            [JsonProperty("Iy15O")]
            public bool HTOver { get; set; }

            [JsonProperty("Ev15O")]
            public bool HomeOver { get; set; }

            [JsonProperty("Dep15O")]
            public bool AwayOver { get; set; }

            [JsonProperty("KGvar")]
            public bool GoalY { get; set; }
            /// <summary>
            /// bettor and UpdateDate have no attribute, so they serialize under their own names.
            /// </summary>
            public bool bettor { get; set; }

            [JsonProperty("Goal")]
            public bool Goal { get; set; }

            [JsonProperty("RedCard")]
            public bool Red { get; set; }

            [JsonProperty("VarOver")]
            public bool VAR { get; set; }

            [JsonProperty("CreateDate")]
            public DateTime date { get; set; }

            public DateTime UpdateDate { get; set; }
        }


        public class RootNotification
        {
            public ObservableCollection<NotificationSettings> Value { get; set; }
        }
    }
}
