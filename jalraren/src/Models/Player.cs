/*
 * Maps per-player statistics from JSON: a Player has competitors, and each competitor has typed
 * integer datapoints, all bound to lower-case API names by JsonProperty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{

    public class Datapoint
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }
    }

    public class CompetitorPlayer
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("abbreviation")]
        public string Abbreviation { get; set; }

        [JsonProperty("datapoints")]
        public List<Datapoint> Datapoints { get; set; }
    }

    /// <summary>
    /// Separate from MissingPlayerModel.Player, which is nested and so does not clash with this
    /// top-level type.
    /// </summary>
    public class Player
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("competitors")]
        public List<CompetitorPlayer> Competitors { get; set; }
    }
}
