/*
 * Maps a basketball schedule response for Newtonsoft.Json as a tree of nested classes. The root
 * envelope wraps a Value holding a generation time and a list of summaries. Each summary pairs a
 * SportEvent (time, context, coverage, competitors, conditions) with a SportEventStatus (state,
 * totals, winner, per-period scores). JsonProperty attributes bind the snake_case keys to the
 * PascalCase properties. Keys missing from the payload leave the property at its default: null for
 * references and 0 or false for value types.
 */
namespace jalraren.Models
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;


    /// <summary>
    /// Acts only as a container for the nested types, so the name SchuldeBasketball itself is never
    /// deserialized. Callers refer to SchuldeBasketball.RootSchuldeBasketball as the entry type.
    /// </summary>
    public class SchuldeBasketball
    {
        public class Sport
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        public class Category
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        public class Competition
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// StartDate, EndDate and Year stay raw strings. Any date comparison needs explicit parsing
        /// by the caller.
        /// </summary>
        public class Season
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("start_date")]
            public string StartDate { get; set; }

            [JsonProperty("end_date")]
            public string EndDate { get; set; }

            [JsonProperty("year")]
            public string Year { get; set; }

            [JsonProperty("competition_id")]
            public string CompetitionId { get; set; }
        }

        /// <summary>
        /// Order is an int, so a missing "order" key reads as 0 and cannot be told apart from an
        /// explicit zero.
        /// </summary>
        public class Stage
        {
            [JsonProperty("order")]
            public int Order { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("phase")]
            public string Phase { get; set; }

            [JsonProperty("start_date")]
            public string StartDate { get; set; }

            [JsonProperty("end_date")]
            public string EndDate { get; set; }

            [JsonProperty("year")]
            public string Year { get; set; }
        }

        public class Round
        {
            [JsonProperty("number")]
            public int Number { get; set; }

            /// <summary>
            /// Set only for cup rounds; league weeks leave it empty.
            /// </summary>
            [JsonProperty("cup_round_order")]
            public string CupRoundOrder { get; set; }
        }

        public class Group
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// Typed as object, so Newtonsoft stores whatever token arrives: a string, null, or a
            /// JToken for nested JSON. Callers must check the runtime type before use.
            /// </summary>
            [JsonProperty("group_name")]
            public object GroupName { get; set; }
        }

        /// <summary>
        /// Groups everything that places the event within the sport, category, competition, season,
        /// stage and round. Any of these references is null when its key is absent.
        /// </summary>
        public class SportEventContext
        {
            [JsonProperty("sport")]
            public Sport Sport { get; set; }

            [JsonProperty("category")]
            public Category Category { get; set; }

            [JsonProperty("competition")]
            public Competition Competition { get; set; }

            [JsonProperty("season")]
            public Season Season { get; set; }

            [JsonProperty("stage")]
            public Stage Stage { get; set; }

            [JsonProperty("round")]
            public Round Round { get; set; }

            [JsonProperty("groups")]
            public List<Group> Groups { get; set; }
        }

        /// <summary>
        /// Each entry pairs a type string with a bool. Looking up a property means scanning the
        /// list for its Type.
        /// </summary>
        public class Property
        {
            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("value")]
            public bool Value { get; set; }
        }

        public class Coverage
        {
            [JsonProperty("live")]
            public bool Live { get; set; }

            [JsonProperty("properties")]
            public List<Property> Properties { get; set; }
        }

        public class Competitor
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("country")]
            public string Country { get; set; }

            [JsonProperty("country_code")]
            public string CountryCode { get; set; }

            [JsonProperty("abbreviation")]
            public string Abbreviation { get; set; }

            [JsonProperty("qualifier")]
            public string Qualifier { get; set; }
        }

        /// <summary>
        /// Ground is wrapped inside SportEventConditions to follow the nesting of the payload.
        /// Neutral defaults to false when absent.
        /// </summary>
        public class Ground
        {
            [JsonProperty("neutral")]
            public bool Neutral { get; set; }
        }

        public class SportEventConditions
        {
            [JsonProperty("ground")]
            public Ground Ground { get; set; }
        }

        /// <summary>
        /// StartTime is a non-nullable DateTime. A JSON null there makes Newtonsoft throw during
        /// deserialization, and a missing key leaves DateTime.MinValue.
        /// </summary>
        public class SportEvent
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("start_time")]
            public DateTime StartTime { get; set; }

            [JsonProperty("start_time_confirmed")]
            public bool StartTimeConfirmed { get; set; }

            [JsonProperty("sport_event_context")]
            public SportEventContext SportEventContext { get; set; }

            [JsonProperty("coverage")]
            public Coverage Coverage { get; set; }

            /// <summary>
            /// Competitor entries carry their Qualifier as a raw string. Finding a given side means
            /// matching on that field, not relying on list position.
            /// </summary>
            [JsonProperty("competitors")]
            public List<Competitor> Competitors { get; set; }

            [JsonProperty("sport_event_conditions")]
            public SportEventConditions SportEventConditions { get; set; }
        }

        /// <summary>
        /// One row per period: Number orders the periods and Type labels them. Home and away points
        /// are ints that default to 0.
        /// </summary>
        public class PeriodScore
        {
            [JsonProperty("home_score")]
            public int HomeScore { get; set; }

            [JsonProperty("away_score")]
            public int AwayScore { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("number")]
            public int Number { get; set; }
        }

        /// <summary>
        /// HomeScore and AwayScore are ints. An event with no score keys therefore reads 0–0, the
        /// same as a real 0–0. WinnerId can be matched against Competitor.Id to find the winning
        /// side.
        /// </summary>
        public class SportEventStatus
        {
            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("match_status")]
            public string MatchStatus { get; set; }

            [JsonProperty("home_score")]
            public int HomeScore { get; set; }

            [JsonProperty("away_score")]
            public int AwayScore { get; set; }

            [JsonProperty("winner_id")]
            public string WinnerId { get; set; }

            [JsonProperty("period_scores")]
            public List<PeriodScore> PeriodScores { get; set; }
        }

        /// <summary>
        /// Pairs an event's fixed description with its current status. Both parts must be read
        /// together to show one game.
        /// </summary>
        public class Summary
        {
            [JsonProperty("sport_event")]
            public SportEvent SportEvent { get; set; }

            [JsonProperty("sport_event_status")]
            public SportEventStatus SportEventStatus { get; set; }
        }

        /// <summary>
        /// The payload proper: GeneratedAt marks when the data was produced, and Summaries holds
        /// one entry per game.
        /// </summary>
        public class Value
        {
            [JsonProperty("generated_at")]
            public DateTime GeneratedAt { get; set; }

            [JsonProperty("summaries")]
            public List<Summary> Summaries { get; set; }
        }

        /// <summary>
        /// Outer envelope: ProcessResult reports success, and ErrorCode and ErrorMessage are
        /// untyped objects. Value may be null when the request did not succeed.
        /// </summary>
        public class RootSchuldeBasketball
        {
            [JsonProperty("Value")]
            public Value Value { get; set; }

            [JsonProperty("ErrorCode")]
            public object ErrorCode { get; set; }

            [JsonProperty("ErrorMessage")]
            public object ErrorMessage { get; set; }

            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }
    }

}
