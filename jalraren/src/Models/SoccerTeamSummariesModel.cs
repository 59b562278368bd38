/*
 * Describes the object graph for a team-summaries JSON response. RootTeamSummaries wraps a
 * ValueTeamSummaries, and its summaries list holds SummaryTeamSummaries entries. Each entry joins
 * one sport_event with its sport_event_status and per-competitor statistics. The outer class has
 * no members and only scopes the nested type names, so outside code refers to them as
 * SoccerTeamSummariesModel.RootTeamSummaries and so on. Property names are spelled in the
 * payload's snake_case, so they bind by name without attributes. Object-typed members accept any
 * JSON shape, while non-nullable int, bool and DateTime members fall back to their defaults when a
 * key is absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class SoccerTeamSummariesModel
    {

        public class SportTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class CategoryTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country_code { get; set; }
        }

        public class CompetitionTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class SeasonTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
            public string competition_id { get; set; }
        }

        public class StageTeamSummaries
        {
            /// <summary>
            /// order is a non-nullable int, so a stage without an order key reads as 0, the same as
            /// an explicit 0.
            /// </summary>
            public int order { get; set; }
            public string type { get; set; }
            public string phase { get; set; }
            /// <summary>
            /// Dates and year stay raw strings, so no date parsing or checking happens here and
            /// callers must parse them themselves.
            /// </summary>
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
        }

        public class RoundTeamSummaries
        {
            public int number { get; set; }
            public string name { get; set; }
            /// <summary>
            /// These two are nullable, so a missing or null key stays null rather than becoming 0.
            /// </summary>
            public int? cup_round_sport_event_number { get; set; }
            public int? cup_round_number_of_sport_events { get; set; }
            public string other_sport_event_id { get; set; }
        }

        public class GroupTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class SportEventContextTeamSummaries
        {
            public SportTeamSummaries sport { get; set; }
            public CategoryTeamSummaries category { get; set; }
            public CompetitionTeamSummaries competition { get; set; }
            public SeasonTeamSummaries season { get; set; }
            public StageTeamSummaries stage { get; set; }
            public RoundTeamSummaries round { get; set; }
            /// <summary>
            /// groups stays null, not empty, when the key is absent, so check it for null before
            /// iterating.
            /// </summary>
            public List<GroupTeamSummaries> groups { get; set; }
        }

        public class SportEventPropertiesTeamSummaries
        {
            public bool lineups { get; set; }
            public bool extended_player_stats { get; set; }
            public bool extended_team_stats { get; set; }
            /// <summary>
            /// Typed object, so it receives whatever JSON value arrives (with Newtonsoft, a JToken
            /// for objects and arrays, or a primitive) and needs a type check before use.
            /// </summary>
            public object lineups_availability { get; set; }
            public bool ballspotting { get; set; }
            public bool commentary { get; set; }
            public bool fun_facts { get; set; }
            public bool goal_scorers { get; set; }
            /// <summary>
            /// scores is text, unlike the boolean coverage flags around it.
            /// </summary>
            public string scores { get; set; }
            public bool game_clock { get; set; }
            public bool deeper_play_by_play { get; set; }
            public bool deeper_player_stats { get; set; }
            public bool deeper_team_stats { get; set; }
            public bool basic_play_by_play { get; set; }
            public bool basic_player_stats { get; set; }
            public bool basic_team_stats { get; set; }
        }

        public class CoverageTeamSummaries
        {
            public string type { get; set; }
            public SportEventPropertiesTeamSummaries sport_event_properties { get; set; }
        }

        public class CompetitorTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public string gender { get; set; }
        }

        public class VenueTeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// capacity reads as 0 when absent, while the two reduced_capacity members are object
            /// and take any JSON shape as sent.
            /// </summary>
            public int capacity { get; set; }
            public string city_name { get; set; }
            public string country_name { get; set; }
            public string map_coordinates { get; set; }
            public string country_code { get; set; }
            public object reduced_capacity { get; set; }
            public object reduced_capacity_max { get; set; }
        }

        public class GroundTeamSummaries
        {
            public bool neutral { get; set; }
        }

        public class SportEventConditionsTeamSummaries
        {
            /// <summary>
            /// referees and attendance are object-typed, so their contents are not interpreted by
            /// these classes; only ground has a typed shape.
            /// </summary>
            public object referees { get; set; }
            public GroundTeamSummaries ground { get; set; }
            public object attendance { get; set; }
        }

        public class SportEventTeamSummaries
        {
            public string id { get; set; }
            /// <summary>
            /// A missing start_time leaves DateTime.MinValue, which callers cannot tell apart from
            /// a real time without an explicit check.
            /// </summary>
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public SportEventContextTeamSummaries sport_event_context { get; set; }
            public CoverageTeamSummaries coverage { get; set; }
            /// <summary>
            /// These competitors carry country and gender details. They are a different type from
            /// Competitor2TeamSummaries under statistics.totals, which carries counters instead.
            /// </summary>
            public List<CompetitorTeamSummaries> competitors { get; set; }
            public VenueTeamSummaries venue { get; set; }
            /// <summary>
            /// channels is object here, so any list or value the payload sends is kept unparsed.
            /// </summary>
            public object channels { get; set; }
            public SportEventConditionsTeamSummaries sport_event_conditions { get; set; }
        }

        public class PeriodScoreTeamSummaries
        {
            /// <summary>
            /// Both scores are non-nullable ints, so a period entry missing a score reads as 0.
            /// </summary>
            public int home_score { get; set; }
            public int away_score { get; set; }
            public string type { get; set; }
            public int number { get; set; }
        }

        public class BallLocationTeamSummaries
        {
            public int order { get; set; }
            /// <summary>
            /// x and y are plain ints with no range check in this type.
            /// </summary>
            public int x { get; set; }
            public int y { get; set; }
            public string qualifier { get; set; }
        }

        public class SportEventStatusTeamSummaries
        {
            public string status { get; set; }
            public string match_status { get; set; }
            /// <summary>
            /// The running score is non-nullable, so an absent score reads as 0. The normal-time
            /// and overtime scores below are object, and the aggregate ones are int?, so those can
            /// stay null.
            /// </summary>
            public int home_score { get; set; }
            public int away_score { get; set; }
            public string winner_id { get; set; }
            public List<PeriodScoreTeamSummaries> period_scores { get; set; }
            public List<BallLocationTeamSummaries> ball_locations { get; set; }
            public object home_normaltime_score { get; set; }
            public object away_normaltime_score { get; set; }
            /// <summary>
            /// match_tie is bool? here, so a missing key stays null; the timeline model types the
            /// same field as plain bool.
            /// </summary>
            public bool? match_tie { get; set; }
            public object home_overtime_score { get; set; }
            public object away_overtime_score { get; set; }
            public int? aggregate_home_score { get; set; }
            public int? aggregate_away_score { get; set; }
            /// <summary>
            /// aggregate_winner_id is text and is not checked against the competitor ids.
            /// </summary>
            public string aggregate_winner_id { get; set; }
        }

        public class Statistics2TeamSummaries
        {
            /// <summary>
            /// Every counter here is a non-nullable int, so any statistic the payload omits reads
            /// as 0 rather than as missing.
            /// </summary>
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
            public int red_cards { get; set; }
            public int corner_kicks { get; set; }
            public int shots_total { get; set; }
            public int shots_on_target { get; set; }
            public int shots_off_target { get; set; }
            public int shots_blocked { get; set; }
            public int ball_possession { get; set; }
            public int free_kicks { get; set; }
            public int offsides { get; set; }
            public int goal_kicks { get; set; }
            public int throw_ins { get; set; }
            public int shots_saved { get; set; }
            public int fouls { get; set; }
            public int injuries { get; set; }
            public int cards_given { get; set; }
            public int substitutions { get; set; }
        }

        public class Competitor2TeamSummaries
        {
            public string id { get; set; }
            public string name { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public Statistics2TeamSummaries statistics { get; set; }
            /// <summary>
            /// players is object in this model, so player entries stay unparsed; the timeline model
            /// types the same key as a list of Player.
            /// </summary>
            public object players { get; set; }
        }

        public class TotalsTeamSummaries
        {
            /// <summary>
            /// totals.competitors holds one statistics block per competitor entry the payload
            /// lists; nothing here limits the count to two.
            /// </summary>
            public List<Competitor2TeamSummaries> competitors { get; set; }
        }

        public class StatisticsTeamSummaries
        {
            public TotalsTeamSummaries totals { get; set; }
        }

        public class SummaryTeamSummaries
        {
            public SportEventTeamSummaries sport_event { get; set; }
            public SportEventStatusTeamSummaries sport_event_status { get; set; }
            /// <summary>
            /// statistics stays null when the payload omits it, so check it before reaching into
            /// totals.
            /// </summary>
            public StatisticsTeamSummaries statistics { get; set; }
        }

        public class ValueTeamSummaries
        {
            /// <summary>
            /// A missing generated_at leaves DateTime.MinValue.
            /// </summary>
            public DateTime generated_at { get; set; }
            public List<SummaryTeamSummaries> summaries { get; set; }
        }

        public class RootTeamSummaries
        {
            /// <summary>
            /// Value holds the payload. ErrorCode and ErrorMessage are object-typed and keep
            /// whatever JSON arrives, and a missing ProcessResult reads as false.
            /// </summary>
            public ValueTeamSummaries Value { get; set; }
            public object ErrorCode { get; set; }
            public object ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }


    }
    
}
