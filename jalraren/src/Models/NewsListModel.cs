/*
 * Maps a news-list response: RootNewList wraps a Value whose NewsList holds NewsListModel items,
 * each property bound by JsonProperty to the name it has in C#.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class NewsListModel
    {
        /// <summary>
        /// NewsType and NewsStatus arrive as plain integers; nothing here gives their values a
        /// meaning.
        /// </summary>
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
        /// NewsCreateDate is a non-nullable DateTime, so a JSON null here makes deserialization
        /// fail rather than yield a default.
        /// </summary>
        [JsonProperty("NewsCreateDate")]
        public DateTime NewsCreateDate { get; set; }

        [JsonProperty("NewsDetail")]
        public string NewsDetail { get; set; }
    }

    /// <summary>
    /// Named Value in jalraren.Models, so it clashes with nothing only because the missing-player
    /// Value is nested inside MissingPlayerModel.
    /// </summary>
    public class Value
    {
        [JsonProperty("NewsList")]
        public List<NewsListModel> NewsList { get; set; }
    }

    public class RootNewList
    {
        [JsonProperty("Value")]
        public Value Value { get; set; }

        /// <summary>
        /// The error fields are typed object and accept any JSON value.
        /// </summary>
        [JsonProperty("ErrorCode")]
        public object ErrorCode { get; set; }

        [JsonProperty("ErrorMessage")]
        public object ErrorMessage { get; set; }

        [JsonProperty("ProcessResult")]
        public bool ProcessResult { get; set; }
    }

}
