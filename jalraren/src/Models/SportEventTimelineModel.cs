/*
 * Describes the JSON shape of a timeline response for one event. RootSportEventTimeline wraps a
 * single Value carrying the event, its status, team and player statistics, and a list of Timeline
 * entries. Unlike the team-summaries model, Value holds one event rather than a list. channels and
 * players are typed lists, and each Player nests its own Statistics3 counters. The outer class
 * only scopes the nested names, so outside code writes SportEventTimelineModel.Timeline and so on.
 * Snake_case property names match the payload keys directly, and value-typed members read as 0,
 * false or DateTime.MinValue when their key is absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class SportEventTimelineModel
    {


        /// <summary>
        /// Sport declares no members, so anything sent under sport is dropped. Only whether the key
        /// was present survives, as a non-null empty instance.
        /// </summary>
        public class Sport
        {
        }

        public class Category
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country_code { get; set; }
        }

        public class Competition
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Season
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Dates and year stay as unparsed strings.
            /// </summary>
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
            public string competition_id { get; set; }
        }

        public class Stage
        {
            /// <summary>
            /// A stage without order reads as 0.
            /// </summary>
            public int order { get; set; }
            public string type { get; set; }
            public string phase { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
        }

        /// <summary>
        /// Round keeps only number, so any other round fields in the payload are ignored, and a
        /// missing number reads as 0.
        /// </summary>
        public class Round
        {
            public int number { get; set; }
        }

        public class Group
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class SportEventContext
        {
            public Sport sport { get; set; }
            public Category category { get; set; }
            public Competition competition { get; set; }
            public Season season { get; set; }
            public Stage stage { get; set; }
            public Round round { get; set; }
            /// <summary>
            /// groups stays null, not empty, when the key is missing.
            /// </summary>
            public List<Group> groups { get; set; }
        }

        public class SportEventProperties
        {
            public bool lineups { get; set; }
            public bool extended_player_stats { get; set; }
            public bool extended_team_stats { get; set; }
            /// <summary>
            /// lineups_availability is a string here but object in the team-summaries model, so a
            /// JSON object or array under this key fails to bind.
            /// </summary>
            public string lineups_availability { get; set; }
            public bool ballspotting { get; set; }
            public bool commentary { get; set; }
            public bool fun_facts { get; set; }
            public bool goal_scorers { get; set; }
            public string scores { get; set; }
            public bool game_clock { get; set; }
            public bool deeper_play_by_play { get; set; }
            public bool deeper_player_stats { get; set; }
            public bool deeper_team_stats { get; set; }
            public bool basic_play_by_play { get; set; }
            public bool basic_player_stats { get; set; }
            public bool basic_team_stats { get; set; }
        }

        public class Coverage
        {
            public string type { get; set; }
            public SportEventProperties sport_event_properties { get; set; }
        }

        public class Competitor
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public string gender { get; set; }
        }

        public class Venue
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// capacity reads as 0 when absent.
            /// </summary>
            public int capacity { get; set; }
            public string city_name { get; set; }
            public string country_name { get; set; }
            public string map_coordinates { get; set; }
            public string country_code { get; set; }
        }

        /// <summary>
        /// Channel keeps url and country as plain strings with no format check.
        /// </summary>
        public class Channel
        {
            public string name { get; set; }
            public string url { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
        }

        public class Ground
        {
            public bool neutral { get; set; }
        }

        public class SportEventConditions
        {
            /// <summary>
            /// referees is object-typed and stays unparsed; only ground has a typed shape.
            /// </summary>
            public object referees { get; set; }
            public Ground ground { get; set; }
        }

        public class SportEvent
        {
            public string id { get; set; }
            /// <summary>
            /// A missing start_time leaves DateTime.MinValue.
            /// </summary>
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public SportEventContext sport_event_context { get; set; }
            public Coverage coverage { get; set; }
            public List<Competitor> competitors { get; set; }
            public Venue venue { get; set; }
            /// <summary>
            /// channels stays null when the key is absent.
            /// </summary>
            public List<Channel> channels { get; set; }
            public SportEventConditions sport_event_conditions { get; set; }
        }

        public class PeriodScore
        {
            /// <summary>
            /// Scores per period are non-nullable, so a missing one reads as 0.
            /// </summary>
            public int home_score { get; set; }
            public int away_score { get; set; }
            public string type { get; set; }
            public int number { get; set; }
        }

        public class BallLocation
        {
            public int order { get; set; }
            /// <summary>
            /// x and y have no range check here.
            /// </summary>
            public int x { get; set; }
            public int y { get; set; }
            public string qualifier { get; set; }
        }

        public class SportEventStatus
        {
            public string status { get; set; }
            public string match_status { get; set; }
            public int home_score { get; set; }
            public int away_score { get; set; }
            public List<PeriodScore> period_scores { get; set; }
            public List<BallLocation> ball_locations { get; set; }
            /// <summary>
            /// match_tie is plain bool here, so a missing key and an explicit false both read as
            /// false.
            /// </summary>
            public bool match_tie { get; set; }
        }

        /// <summary>
        /// Statistics2 holds team totals and Statistics3 holds per-player counters. They share
        /// several names but are separate types, so one cannot be assigned to the other.
        /// </summary>
        public class Statistics2
        {
            /// <summary>
            /// Every counter is a non-nullable int, so an omitted statistic reads as 0.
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

        public class Statistics3
        {
            /// <summary>
            /// Per-player counters also default to 0 when absent.
            /// </summary>
            public int goals_scored { get; set; }
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
            public int red_cards { get; set; }
            public int own_goals { get; set; }
            public int assists { get; set; }
            public int substituted_in { get; set; }
            public int substituted_out { get; set; }
            public int offsides { get; set; }
            public int corner_kicks { get; set; }
            public int shots_on_target { get; set; }
            public int shots_off_target { get; set; }
            public int shots_blocked { get; set; }
        }

        public class Player
        {
            public Statistics3 statistics { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// starter reads as false when the key is missing, the same as a non-starter.
            /// </summary>
            public bool starter { get; set; }
        }

        public class Competitor2
        {
            public string id { get; set; }
            public string name { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public Statistics2 statistics { get; set; }
            /// <summary>
            /// players stays null when the payload omits it, so check it before iterating.
            /// </summary>
            public List<Player> players { get; set; }
        }

        public class Totals
        {
            public List<Competitor2> competitors { get; set; }
        }

        public class Statistics
        {
            public Totals totals { get; set; }
        }

        public class Commentary
        {
            public string text { get; set; }
        }

        /// <summary>
        /// Player2 is the short player reference inside a Timeline entry. Its type is object-typed,
        /// so it keeps whatever JSON value arrives.
        /// </summary>
        public class Player2
        {
            public string id { get; set; }
            public string name { get; set; }
            public object type { get; set; }
        }

        /// <summary>
        /// Only id, type and time are non-nullable. The period, clock, position and score members
        /// are nullable, strings or object, so entry kinds that lack them leave them null.
        /// </summary>
        public class Timeline
        {
            /// <summary>
            /// A missing id reads as 0.
            /// </summary>
            public int id { get; set; }
            public string type { get; set; }
            /// <summary>
            /// A missing time leaves DateTime.MinValue.
            /// </summary>
            public DateTime time { get; set; }
            public List<Commentary> commentaries { get; set; }
            public int? period { get; set; }
            public string period_type { get; set; }
            public string description { get; set; }
            public string period_name { get; set; }
            /// <summary>
            /// match_time is a nullable int and match_clock is text, so the two are separate
            /// representations and neither is derived from the other here.
            /// </summary>
            public int? match_time { get; set; }
            public string match_clock { get; set; }
            /// <summary>
            /// competitor is plain text, not a Competitor object, so linking it to an entry in
            /// sport_event.competitors is left to the caller.
            /// </summary>
            public string competitor { get; set; }
            /// <summary>
            /// Nullable, so an entry without a position keeps null rather than 0.
            /// </summary>
            public int? x { get; set; }
            public int? y { get; set; }
            /// <summary>
            /// players stays null when absent.
            /// </summary>
            public List<Player2> players { get; set; }
            public string outcome { get; set; }
            /// <summary>
            /// Both scores are object-typed, so they accept a number, string or null as sent and
            /// need a type check before arithmetic.
            /// </summary>
            public object home_score { get; set; }
            public object away_score { get; set; }
            public string method { get; set; }
            public string status { get; set; }
        }

        public class Value
        {
            public DateTime generated_at { get; set; }
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }
            public Statistics statistics { get; set; }
            /// <summary>
            /// Entries keep the order the JSON array lists them in; nothing here sorts them by time
            /// or id.
            /// </summary>
            public List<Timeline> timeline { get; set; }
        }

        public class RootSportEventTimeline
        {
            /// <summary>
            /// Value holds the event payload. ErrorCode and ErrorMessage stay unparsed objects, and
            /// a missing ProcessResult reads as false.
            /// </summary>
            public Value Value { get; set; }
            public object ErrorCode { get; set; }
            public object ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
