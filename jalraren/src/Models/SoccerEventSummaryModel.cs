/*
 * Holds the object graph for one soccer match summary as data-only classes nested inside
 * SoccerEventSummaryModel, which has no state of its own. RootSoccerEvent is the top level: it
 * pairs a Value with ErrorCode, ErrorMessage and a ProcessResult flag. Value ties together three
 * parts: the match description, its score and clock status, and statistics given both per period
 * and as totals. No type has logic, checks or initializers, so any value that is never set keeps
 * the language default: null for strings, lists and objects, 0 for int, false for bool and
 * DateTime.MinValue for DateTime. Most property names are lowercase with underscores, so any
 * name-based mapping onto these types depends on that exact spelling.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    /// <summary>
    /// Acts only as a container, so outside code must qualify the inner types, as in
    /// SoccerEventSummaryModel.SportEvent. Types here that share a short name with types in
    /// SoccerTeamSeasonalStatModel (Season, Sport, Statistics, Statistics2, Competitor, Value) are
    /// unrelated types and cannot be assigned to one another.
    /// </summary>
    public class SoccerEventSummaryModel
    {
        /// <summary>
        /// Creating the outer class builds none of the nested objects; each nested class is
        /// instantiated on its own.
        /// </summary>
        public SoccerEventSummaryModel()
        {
        }

        /// <summary>
        /// One entry of SportEvent.channels; all four fields are free-form strings, and
        /// country_code is not checked against any other country_code in this file.
        /// </summary>
        public class Channel
        {
            public string country { get; set; }
            public string country_code { get; set; }
            public string name { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// This is the light form used in SportEvent.competitors: it has the same identity fields
        /// as Competitor2 and Competitor3 but no players or statistics. Beyond the shared id
        /// string, nothing in these types links a competitor here to its statistics entries.
        /// </summary>
        public class Competitor
        {
            public string abbreviation { get; set; }
            public string age_group { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string form { get; set; }
            public string gender { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string other_season_id { get; set; }
            public string qualifier { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keyword virtual be used as an identifier; to reflection and
            /// name-based mapping the property is still named virtual.
            /// </summary>
            public bool @virtual { get; set; }
        }

        /// <summary>
        /// These are coverage flags at competition level. Every member except standings is a bool,
        /// so a flag that is never set reads false, the same as an explicit false.
        /// </summary>
        public class CompetitionProperties
        {
            public bool brackets { get; set; }
            public bool missing_players { get; set; }
            public bool player_transfer_history { get; set; }
            public bool schedules { get; set; }
            public bool season_player_statistics { get; set; }
            public bool season_probabilities { get; set; }
            public bool season_stats_leaders { get; set; }
            public bool season_team_statistics { get; set; }
            /// <summary>
            /// Unlike its neighbours, standings is text, so code that tests it must check for null
            /// or compare strings rather than read a flag.
            /// </summary>
            public string standings { get; set; }
            public bool team_squads { get; set; }
        }

        /// <summary>
        /// Same pattern as CompetitionProperties at group level: the bools default to false and
        /// standings is again a string.
        /// </summary>
        public class GroupProperties
        {
            public bool brackets { get; set; }
            public bool cup { get; set; }
            public bool group_stage { get; set; }
            public bool league { get; set; }
            public bool missing_players { get; set; }
            public bool qualification { get; set; }
            public bool results { get; set; }
            public bool schedules { get; set; }
            public string standings { get; set; }
        }

        /// <summary>
        /// These are the per-match coverage flags. lineups_availability and scores are strings and
        /// may be null, while every other member is a bool that defaults to false.
        /// </summary>
        public class SportEventProperties
        {
            public bool ballspotting { get; set; }
            public bool basic_play_by_play { get; set; }
            public bool basic_player_stats { get; set; }
            public bool basic_team_stats { get; set; }
            public bool commentary { get; set; }
            public bool deeper_play_by_play { get; set; }
            public bool deeper_player_stats { get; set; }
            public bool deeper_team_stats { get; set; }
            public bool extended_player_stats { get; set; }
            public bool extended_team_stats { get; set; }
            public bool fun_facts { get; set; }
            public bool game_clock { get; set; }
            public bool goal_scorers { get; set; }
            public bool lineups { get; set; }
            public string lineups_availability { get; set; }
            public bool probabilities { get; set; }
            public string scores { get; set; }
        }

        /// <summary>
        /// Each of the three property sets is a separate reference that may be null, so code
        /// reading, for example, coverage.sport_event_properties.lineups must null-check each step
        /// of the chain.
        /// </summary>
        public class Coverage
        {
            public CompetitionProperties competition_properties { get; set; }
            public GroupProperties group_properties { get; set; }
            public SportEventProperties sport_event_properties { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// Wrapping the count in an object gives two empty states: a missing Attendance is null,
        /// while an Attendance whose count was never set reads 0.
        /// </summary>
        public class Attendance
        {
            public int count { get; set; }
        }

        public class Comment
        {
            public string text { get; set; }
        }

        public class Ground
        {
            public bool neutral { get; set; }
        }

        public class Referee
        {
            public string country_code { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string nationality { get; set; }
            public string type { get; set; }
        }

        public class Weather
        {
            public string overall_conditions { get; set; }
            public string pitch_conditions { get; set; }
        }

        /// <summary>
        /// These are the match-day conditions. Each member is an independent reference that may be
        /// null, and referees can hold several Referee entries, each carrying its own type string.
        /// </summary>
        public class SportEventConditions
        {
            public Attendance attendance { get; set; }
            public Comment comment { get; set; }
            public Ground ground { get; set; }
            public List<Referee> referees { get; set; }
            public Weather weather { get; set; }
        }

        public class Category
        {
            public string country_code { get; set; }
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Competition
        {
            public string gender { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string parent_id { get; set; }
            public string type { get; set; }
        }

        public class Group
        {
            public string group_name { get; set; }
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// All three int members default to 0 when never set, which cannot be told apart from a
        /// real value of 0.
        /// </summary>
        public class Round
        {
            public int cup_round_number_of_sport_events { get; set; }
            public int cup_round_sport_event_number { get; set; }
            public string name { get; set; }
            public int number { get; set; }
            public string other_sport_event_id { get; set; }
        }

        /// <summary>
        /// start_date, end_date and year are strings, not DateTime, so date arithmetic needs
        /// parsing first. Comparing the raw strings orders them only character by character.
        /// </summary>
        public class Season
        {
            public string competition_id { get; set; }
            public bool disabled { get; set; }
            public string end_date { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string start_date { get; set; }
            public string year { get; set; }
        }

        public class Sport
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// Like Season, the dates here are strings. order is an int that reads 0 if never set.
        /// </summary>
        public class Stage
        {
            public string end_date { get; set; }
            public int order { get; set; }
            public string phase { get; set; }
            public string start_date { get; set; }
            public string type { get; set; }
            public string year { get; set; }
        }

        /// <summary>
        /// Places the match within category, competition, round, season, sport and stage. groups is
        /// a list while the rest are single objects, and any of them may be null.
        /// </summary>
        public class SportEventContext
        {
            public Category category { get; set; }
            public Competition competition { get; set; }
            public List<Group> groups { get; set; }
            public Round round { get; set; }
            public Season season { get; set; }
            public Sport sport { get; set; }
            public Stage stage { get; set; }
        }

        /// <summary>
        /// capacity and reduced_capacity_max default to 0, and reduced_capacity defaults to false,
        /// so a Venue with no capacity data still reports numbers.
        /// </summary>
        public class Venue
        {
            public int capacity { get; set; }
            public bool changed { get; set; }
            public string city_name { get; set; }
            public string country_code { get; set; }
            public string country_name { get; set; }
            public string id { get; set; }
            /// <summary>
            /// Coordinates arrive as one string rather than separate numbers, so any use as a
            /// position needs parsing by the caller.
            /// </summary>
            public string map_coordinates { get; set; }
            public string name { get; set; }
            public bool reduced_capacity { get; set; }
            public int reduced_capacity_max { get; set; }
        }

        /// <summary>
        /// This is the descriptive half of a match, as opposed to SportEventStatus, which holds its
        /// state.
        /// </summary>
        public class SportEvent
        {
            public List<Channel> channels { get; set; }
            public List<Competitor> competitors { get; set; }
            public Coverage coverage { get; set; }
            public string id { get; set; }
            public string replaced_by { get; set; }
            /// <summary>
            /// resume_time and start_time are non-nullable DateTime values, so when never set they
            /// hold DateTime.MinValue rather than null; callers must compare against that value to
            /// detect absence.
            /// </summary>
            public DateTime resume_time { get; set; }
            public SportEventConditions sport_event_conditions { get; set; }
            public SportEventContext sport_event_context { get; set; }
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public Venue venue { get; set; }
        }

        /// <summary>
        /// x, y and order are plain ints with no range enforced here; unset values read 0, the same
        /// as a real coordinate of 0.
        /// </summary>
        public class BallLocation
        {
            public int order { get; set; }
            public string qualifier { get; set; }
            public int x { get; set; }
            public int y { get; set; }
        }

        /// <summary>
        /// All three clock values are strings rather than TimeSpan, so adding played time to
        /// stoppage time requires parsing each one.
        /// </summary>
        public class Clock
        {
            public string played { get; set; }
            public string stoppage_time_announced { get; set; }
            public string stoppage_time_played { get; set; }
        }

        /// <summary>
        /// This is one row of SportEventStatus.period_scores, identified by number and type.
        /// Nothing recomputes the match totals from these rows: period entries with home_score 1
        /// and 2 leave SportEventStatus.home_score at whatever value was set, 0 if none.
        /// </summary>
        public class PeriodScore
        {
            public int away_score { get; set; }
            public int home_score { get; set; }
            public int number { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// Holds the live or final state of the match. The score fields are ints that default to 0,
        /// so a match with no scores set looks the same as a 0–0 result. winner_id and
        /// aggregate_winner_id are bare strings that nothing here resolves to a Competitor.
        /// </summary>
        public class SportEventStatus
        {
            public int aggregate_away_score { get; set; }
            public int aggregate_home_score { get; set; }
            public string aggregate_winner_id { get; set; }
            public int away_normaltime_score { get; set; }
            public int away_overtime_score { get; set; }
            public int away_score { get; set; }
            public List<BallLocation> ball_locations { get; set; }
            public Clock clock { get; set; }
            public bool decided_by_fed { get; set; }
            public int home_normaltime_score { get; set; }
            public int home_overtime_score { get; set; }
            public int home_score { get; set; }
            public string match_status { get; set; }
            public bool match_tie { get; set; }
            public List<PeriodScore> period_scores { get; set; }
            public bool scout_abandoned { get; set; }
            public string status { get; set; }
            public string winner_id { get; set; }
        }

        /// <summary>
        /// These are per-player counters for one period, and every member is a non-nullable int, so
        /// an omitted counter reads 0. Totals are stored, not computed: passes_successful 30 and
        /// passes_unsuccessful 5 leave passes_total at 0 unless it is set too.
        /// </summary>
        public class Statistics2
        {
            public int assists { get; set; }
            public int chances_created { get; set; }
            public int clearances { get; set; }
            public int corner_kicks { get; set; }
            public int crosses_successful { get; set; }
            public int crosses_total { get; set; }
            public int defensive_blocks { get; set; }
            public int diving_saves { get; set; }
            public int dribbles_completed { get; set; }
            public int fouls_committed { get; set; }
            public int goals_by_head { get; set; }
            public int goals_by_penalty { get; set; }
            public int goals_conceded { get; set; }
            public int goals_scored { get; set; }
            public int interceptions { get; set; }
            public int long_passes_successful { get; set; }
            public int long_passes_total { get; set; }
            public int long_passes_unsuccessful { get; set; }
            public int loss_of_possession { get; set; }
            public int minutes_played { get; set; }
            public int offsides { get; set; }
            public int own_goals { get; set; }
            public int passes_successful { get; set; }
            public int passes_total { get; set; }
            public int passes_unsuccessful { get; set; }
            public int penalties_faced { get; set; }
            public int penalties_missed { get; set; }
            public int penalties_saved { get; set; }
            public int red_cards { get; set; }
            public int shots_blocked { get; set; }
            public int shots_faced_saved { get; set; }
            public int shots_faced_total { get; set; }
            public int shots_off_target { get; set; }
            public int shots_on_target { get; set; }
            public int substituted_in { get; set; }
            public int substituted_out { get; set; }
            public int tackles_successful { get; set; }
            public int tackles_total { get; set; }
            public int was_fouled { get; set; }
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
        }

        /// <summary>
        /// Used in Competitor2.players, so these values describe a single period; Player2 holds the
        /// same fields for match totals.
        /// </summary>
        public class Player
        {
            public string id { get; set; }
            public string name { get; set; }
            public bool starter { get; set; }
            public Statistics2 statistics { get; set; }
        }

        /// <summary>
        /// These are team counters for one period. ball_possession is a string while every other
        /// member is an int, so possession needs parsing before any arithmetic.
        /// </summary>
        public class Statistics3
        {
            public string ball_possession { get; set; }
            public int cards_given { get; set; }
            public int corner_kicks { get; set; }
            public int fouls { get; set; }
            public int free_kicks { get; set; }
            public int goal_kicks { get; set; }
            public int injuries { get; set; }
            public int offsides { get; set; }
            public int penalties_missed { get; set; }
            public int red_cards { get; set; }
            public int shots_blocked { get; set; }
            public int shots_off_target { get; set; }
            public int shots_on_target { get; set; }
            public int shots_saved { get; set; }
            public int shots_total { get; set; }
            public int substitutions { get; set; }
            public int throw_ins { get; set; }
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
        }

        /// <summary>
        /// Adds players and team statistics to the identity fields of Competitor; it appears inside
        /// Period, so its numbers cover one period only.
        /// </summary>
        public class Competitor2
        {
            public string abbreviation { get; set; }
            public string age_group { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string form { get; set; }
            public string gender { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string other_season_id { get; set; }
            public List<Player> players { get; set; }
            public string qualifier { get; set; }
            public Statistics3 statistics { get; set; }
            public bool @virtual { get; set; }
        }

        /// <summary>
        /// One period of statistics. number identifies the period, and each competitor within it is
        /// matched to other periods or to Totals only through its id string.
        /// </summary>
        public class Period
        {
            public List<Competitor2> competitors { get; set; }
            public int number { get; set; }
        }

        /// <summary>
        /// Has the same member names and types as Statistics2 but is a distinct type, so moving
        /// values between the two needs a field-by-field copy.
        /// </summary>
        public class Statistics4
        {
            public int assists { get; set; }
            public int chances_created { get; set; }
            public int clearances { get; set; }
            public int corner_kicks { get; set; }
            public int crosses_successful { get; set; }
            public int crosses_total { get; set; }
            public int defensive_blocks { get; set; }
            public int diving_saves { get; set; }
            public int dribbles_completed { get; set; }
            public int fouls_committed { get; set; }
            public int goals_by_head { get; set; }
            public int goals_by_penalty { get; set; }
            public int goals_conceded { get; set; }
            public int goals_scored { get; set; }
            public int interceptions { get; set; }
            public int long_passes_successful { get; set; }
            public int long_passes_total { get; set; }
            public int long_passes_unsuccessful { get; set; }
            public int loss_of_possession { get; set; }
            public int minutes_played { get; set; }
            public int offsides { get; set; }
            public int own_goals { get; set; }
            public int passes_successful { get; set; }
            public int passes_total { get; set; }
            public int passes_unsuccessful { get; set; }
            public int penalties_faced { get; set; }
            public int penalties_missed { get; set; }
            public int penalties_saved { get; set; }
            public int red_cards { get; set; }
            public int shots_blocked { get; set; }
            public int shots_faced_saved { get; set; }
            public int shots_faced_total { get; set; }
            public int shots_off_target { get; set; }
            public int shots_on_target { get; set; }
            public int substituted_in { get; set; }
            public int substituted_out { get; set; }
            public int tackles_successful { get; set; }
            public int tackles_total { get; set; }
            public int was_fouled { get; set; }
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
        }

        /// <summary>
        /// This is the totals counterpart of Player, carrying Statistics4 instead of Statistics2.
        /// </summary>
        public class Player2
        {
            public string id { get; set; }
            public string name { get; set; }
            public bool starter { get; set; }
            public Statistics4 statistics { get; set; }
        }

        /// <summary>
        /// Mirrors Statistics3 member for member but is a separate type, so instances are not
        /// interchangeable.
        /// </summary>
        public class Statistics5
        {
            public string ball_possession { get; set; }
            public int cards_given { get; set; }
            public int corner_kicks { get; set; }
            public int fouls { get; set; }
            public int free_kicks { get; set; }
            public int goal_kicks { get; set; }
            public int injuries { get; set; }
            public int offsides { get; set; }
            public int penalties_missed { get; set; }
            public int red_cards { get; set; }
            public int shots_blocked { get; set; }
            public int shots_off_target { get; set; }
            public int shots_on_target { get; set; }
            public int shots_saved { get; set; }
            public int shots_total { get; set; }
            public int substitutions { get; set; }
            public int throw_ins { get; set; }
            public int yellow_cards { get; set; }
            public int yellow_red_cards { get; set; }
        }

        /// <summary>
        /// Shaped like Competitor2 but typed with Player2 and Statistics5; it is referenced only
        /// from Totals.competitors.
        /// </summary>
        public class Competitor3
        {
            public string abbreviation { get; set; }
            public string age_group { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string form { get; set; }
            public string gender { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string other_season_id { get; set; }
            public List<Player2> players { get; set; }
            public string qualifier { get; set; }
            public Statistics5 statistics { get; set; }
            public bool @virtual { get; set; }
        }

        /// <summary>
        /// These are the whole-match numbers. Nothing here sums the periods, so a total can differ
        /// from the sum of its period values.
        /// </summary>
        public class Totals
        {
            public List<Competitor3> competitors { get; set; }
        }

        /// <summary>
        /// Both halves are optional references, so a summary may carry periods without totals or
        /// the reverse.
        /// </summary>
        public class Statistics
        {
            public List<Period> periods { get; set; }
            public Totals totals { get; set; }
        }

        /// <summary>
        /// This is the payload under RootSoccerEvent. generated_at is a non-nullable DateTime and
        /// reads DateTime.MinValue if never set.
        /// </summary>
        public class Value
        {
            public DateTime generated_at { get; set; }
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }
            public Statistics statistics { get; set; }
        }

        /// <summary>
        /// ProcessResult defaults to false, and nothing in this type ties it to whether Value or
        /// the error strings are filled, so each property must be checked on its own.
        /// </summary>
        public class RootSoccerEvent
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
