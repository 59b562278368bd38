/*
 * Models a season's fixtures answer for Newtonsoft.Json, and JsonProperty binds each property to
 * its key. RootSchulde wraps a ValueSchulde whose Schedules holds one Schulde per fixture. Each
 * Schulde pairs a SportEvent (start time, context and competitors) with a SportEventStatus
 * (status, scores and period scores). SportEventContext links the event to its sport, category,
 * competition, season, stage, round and groups. The outer class only groups these types and holds
 * no data of its own.
 */
namespace jalraren.Models
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;


    /// <summary>
    /// A football season's fixtures (SeasonSchulde), the same shape as SchuldeBasketball. The types
    /// are nested so that Stage, Group and Competitor do not clash with SeasonTables'; callers use
    /// them through `using static jalraren.Models.SchuldeSoccer`.
    /// </summary>
    public class SchuldeSoccer
    {
        public class Sport
        {
            /// <summary>
            /// Ids here are strings, unlike the int ids of the other models, so prefixed forms pass
            /// through unchanged.
            /// </summary>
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
        /// Id has the form "sr:season:N"; the league pages use N as the season (league) id.
        /// </summary>
        public class Season
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// Season and Stage dates stay as text, and only SportEvent.StartTime and
            /// ValueSchulde.GeneratedAt are parsed to DateTime.
            /// </summary>
            [JsonProperty("start_date")]
            public string StartDate { get; set; }

            [JsonProperty("end_date")]
            public string EndDate { get; set; }

            [JsonProperty("year")]
            public string Year { get; set; }

            [JsonProperty("competition_id")]
            public string CompetitionId { get; set; }
        }

        public class Stage
        {
            /// <summary>
            /// Order is a non-nullable int, so a missing key leaves it 0, and a JSON null for it
            /// makes deserialization of the whole answer fail.
            /// </summary>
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
            /// Set only for cup rounds; null for league rounds.
            /// </summary>
            [JsonProperty("cup_round_match_number")]
            public int? CupRoundMatchNumber { get; set; }
        }

        public class Group
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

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

            /// <summary>
            /// Groups stays null when the key is absent, so readers must check it before iterating.
            /// </summary>
            [JsonProperty("groups")]
            public List<Group> Groups { get; set; }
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

        public class SportEvent
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            /// <summary>
            /// Because StartTime is a non-nullable DateTime, an absent key leaves it at
            /// DateTime.MinValue, and an absent start_time_confirmed leaves StartTimeConfirmed
            /// false.
            /// </summary>
            [JsonProperty("start_time")]
            public DateTime StartTime { get; set; }

            [JsonProperty("start_time_confirmed")]
            public bool StartTimeConfirmed { get; set; }

            [JsonProperty("sport_event_context")]
            public SportEventContext SportEventContext { get; set; }

            /// <summary>
            /// Competitors keeps the order of the JSON array, and each entry's Qualifier is kept as
            /// the string received.
            /// </summary>
            [JsonProperty("competitors")]
            public List<Competitor> Competitors { get; set; }
        }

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

        public class SportEventStatus
        {
            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("match_status")]
            public string MatchStatus { get; set; }

            /// <summary>
            /// HomeScore and AwayScore are plain ints: absent keys read as 0, the same as a real
            /// 0–0, so Status must be checked before a score is shown.
            /// </summary>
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
        /// One fixture with its current status.
        /// </summary>
        public class Schulde
        {
            [JsonProperty("sport_event")]
            public SportEvent SportEvent { get; set; }

            [JsonProperty("sport_event_status")]
            public SportEventStatus SportEventStatus { get; set; }
        }

        public class ValueSchulde
        {
            [JsonProperty("generated_at")]
            public DateTime GeneratedAt { get; set; }

            [JsonProperty("schedules")]
            public List<Schulde> Schedules { get; set; }
        }

        public class RootSchulde
        {
            /// <summary>
            /// The root keys are PascalCase, unlike the snake_case keys inside, so these attributes
            /// spell them out exactly.
            /// </summary>
            [JsonProperty("Value")]
            public ValueSchulde Value { get; set; }

            [JsonProperty("ErrorCode")]
            public object ErrorCode { get; set; }

            [JsonProperty("ErrorMessage")]
            public object ErrorMessage { get; set; }

            /// <summary>
            /// ProcessResult reads as false when the key is absent.
            /// </summary>
            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }
    }

}
