/*
 * Holds survey types. RootSurvey wraps a ValueSurvey result for an event, and RootPostSurvey
 * carries a single answer record. JsonProperty attributes pin each JSON key to an exact name, so
 * the wire names stay fixed even if a property is renamed.
 */
using System;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class SurveyModels
    {

        public class ValueSurvey
        {
            [JsonProperty("EventId")]
            public string EventId { get; set; }

            [JsonProperty("TotalAnswers")]
            public int TotalAnswers { get; set; }

            /// <summary>
            /// Percentage is text, so numeric use needs parsing.
            /// </summary>
            [JsonProperty("Percentage")]
            public string Percentage { get; set; }
        }

        public class RootSurvey
        {
            [JsonProperty("Value")]
            public ValueSurvey Value { get; set; }

            [JsonProperty("ErrorCode")]
            public object ErrorCode { get; set; }

            [JsonProperty("ErrorMessage")]
            public object ErrorMessage { get; set; }

            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }

        public class RootPostSurvey
        {
            [JsonProperty("EventId")]
            public string EventId { get; set; }

            /// <summary>
            /// OptionItem is a non-nullable int, so an unset option is written as 0.
            /// </summary>
            [JsonProperty("OptionItem")]
            public int OptionItem { get; set; }

            [JsonProperty("UserId")]
            public string UserId { get; set; }

            /// <summary>
            /// An unset CreateDate is written as DateTime.MinValue.
            /// </summary>
            [JsonProperty("CreateDate")]
            public DateTime CreateDate { get; set; }
        }
    }
}
