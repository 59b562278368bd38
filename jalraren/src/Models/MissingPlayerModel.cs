/*
 * Describes the JSON of a missing-players response: RootMissingPlayer wraps a Value that lists
 * competitors, and each competitor lists its players with reason and status as plain strings.
 * JsonProperty attributes map the lower-case API names onto these properties, while the envelope
 * keeps the capitalised Value, ErrorCode, ErrorMessage and ProcessResult names. PlayerTeam carries
 * no attributes and is not referenced by the other types here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class MissingPlayerModel
    {
        public class Player
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("reason")]
            public string Reason { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

        }

        public class Competitor
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("abbreviation")]
            public string Abbreviation { get; set; }

            [JsonProperty("players")]
            public List<Player> Players { get; set; }
        }

        public class Value
        {
            [JsonProperty("generated_at")]
            public DateTime GeneratedAt { get; set; }

            [JsonProperty("competitors")]
            public List<Competitor> Competitors { get; set; }
        }

        public class RootMissingPlayer
        {
            [JsonProperty("Value")]
            public Value Value { get; set; }

            /// <summary>
            /// ErrorCode and ErrorMessage are typed object, so any JSON value, null included,
            /// deserializes into them.
            /// </summary>
            [JsonProperty("ErrorCode")]
            public object ErrorCode { get; set; }

            [JsonProperty("ErrorMessage")]
            public object ErrorMessage { get; set; }

            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }

        public class PlayerTeam
        {
            public string Id { get; set; }

            public string Name { get; set; }

            public string Team { get; set; }

            /// <summary>
            /// With no attribute, bgcolor is serialized under its own lower-case name.
            /// </summary>
            public string bgcolor { get; set; }

        }
    }
}
