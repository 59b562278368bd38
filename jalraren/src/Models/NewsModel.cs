/*
 * Maps a single-news response: RootNews wraps one ValueNews whose fields match NewsListModel one
 * for one, each bound to its JSON name by JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class ValueNews
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("NewsType")]
        public int NewsType { get; set; }

        [JsonProperty("NewsHeader")]
        public string NewsHeader { get; set; }

        [JsonProperty("NewsMainBanner")]
        public string NewsMainBanner { get; set; }

        [JsonProperty("NewsSubBanner")]
        public string NewsSubBanner { get; set; }

        [JsonProperty("NewsStatus")]
        public int NewsStatus { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so a JSON null cannot deserialize into it.
        /// </summary>
        [JsonProperty("NewsCreateDate")]
        public DateTime NewsCreateDate { get; set; }

        [JsonProperty("NewsDetail")]
        public string NewsDetail { get; set; }
    }

    public class RootNews
    {
        /// <summary>
        /// Value is a single object here, unlike RootNewList, whose Value holds a list.
        /// </summary>
        [JsonProperty("Value")]
        public ValueNews Value { get; set; }

        [JsonProperty("ErrorCode")]
        public object ErrorCode { get; set; }

        [JsonProperty("ErrorMessage")]
        public object ErrorMessage { get; set; }

        [JsonProperty("ProcessResult")]
        public bool ProcessResult { get; set; }
    }

}
