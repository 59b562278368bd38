/*
 * Maps a player-leaders response for Newtonsoft.Json. The envelope's Value holds a generation
 * timestamp and several lists. Each list has a type string and ranked leaders, and each rank can
 * group several players who share it.
 */
namespace jalraren.Models
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;


    public class Leader
    {
        [JsonProperty("rank")]
        public int Rank { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }

    /// <summary>
    /// This List and the generic List&lt;T&gt; differ in arity, so List&lt;List&gt; resolves to a
    /// generic list of this class. Renaming it would need care with that ambiguity.
    /// </summary>
    public class List
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("leaders")]
        public List<Leader> Leaders { get; set; }
    }

    public class ValuePlayerStats
    {
        [JsonProperty("generated_at")]
        public DateTime GeneratedAt { get; set; }

        [JsonProperty("lists")]
        public List<List> Lists { get; set; }
    }

    public class RootPlayerStats
    {
        [JsonProperty("Value")]
        public ValuePlayerStats Value { get; set; }

        [JsonProperty("ErrorCode")]
        public object ErrorCode { get; set; }

        [JsonProperty("ErrorMessage")]
        public object ErrorMessage { get; set; }

        [JsonProperty("ProcessResult")]
        public bool ProcessResult { get; set; }
    }

}
