/*
 * Declares plain data holders nested in SoccerEventLineupModel, all auto-properties with no logic.
 * RootSoccerEventLineup is the entry type, pairing a Value with ErrorCode, ErrorMessage and
 * ProcessResult. Value carries a generation time plus three branches. Lineups holds competitors,
 * each with a formation, jersey, manager and Player list. SportEvent holds channels, side
 * summaries (Competitor2), coverage flags at competition, group and event level, conditions,
 * context and venue. SportEventStatus holds scores, aggregates, period scores, ball locations and
 * clock. Unlike SimulationModel, the counters here are non-nullable ints, so numbers that were not
 * provided read as 0.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    /// <summary>
    /// Nested names such as Competitor, Player, Value and SportEvent repeat those in
    /// SimulationModel but are different types, so code that uses both models must qualify which
    /// one it means.
    /// </summary>
    public class SoccerEventLineupModel
    {

        public class Formation
        {
            public string type { get; set; }
        }

        public class Jersey
        {
            /// <summary>
            /// The @ prefix is C#'s verbatim-identifier syntax, needed because base is a keyword;
            /// the declared property name is base, and that is the name reflection-based mapping
            /// sees.
            /// </summary>
            public string @base { get; set; }
            /// <summary>
            /// The pattern switches (horizontal_stripes, split, squares, stripes) are bools
            /// defaulting to false, each paired with a colour string that stays null when unset.
            /// Nothing here requires a colour when its switch is true.
            /// </summary>
            public bool horizontal_stripes { get; set; }
            public string horizontal_stripes_color { get; set; }
            /// <summary>
            /// The shirt number is a string here, while Player.jersey_number is an int; the two are
            /// not linked or checked against each other.
            /// </summary>
            public string number { get; set; }
            public string shirt_type { get; set; }
            public string sleeve { get; set; }
            public string sleeve_detail { get; set; }
            public bool split { get; set; }
            public string split_color { get; set; }
            public bool squares { get; set; }
            public string squares_color { get; set; }
            public bool stripes { get; set; }
            public string stripes_color { get; set; }
            public string type { get; set; }
        }

        public class Manager
        {
            public string country_code { get; set; }
            /// <summary>
            /// date_of_birth is text, not DateTime, so age or ordering calculations need the caller
            /// to parse it first.
            /// </summary>
            public string date_of_birth { get; set; }
            public string gender { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public string nationality { get; set; }
            public string nickname { get; set; }
            public string place_of_birth { get; set; }
            public string preferred_foot { get; set; }
        }

        /// <summary>
        /// height, weight, jersey_number and order are non-nullable ints, so a player with none
        /// reported shows 0, and any caller treating 0 as unknown must do so explicitly. starter
        /// and played are separate bools, and nothing prevents any combination of them.
        /// </summary>
        public class Player
        {
            
            public string country_code { get; set; }
            public string date_of_birth { get; set; }
            public string gender { get; set; }
            public int height { get; set; }
            public string id { get; set; }
            public int jersey_number { get; set; }
            public string name { get; set; }
            public string nationality { get; set; }
            public string nickname { get; set; }
            public int order { get; set; }
            public string place_of_birth { get; set; }
            public bool played { get; set; }
            public string position { get; set; }
            public string preferred_foot { get; set; }
            public bool starter { get; set; }
            public string type { get; set; }
            public int weight { get; set; }
        }

        /// <summary>
        /// One side's lineup; players is null until assigned, and formation, jersey and manager are
        /// nested references that are also null by default.
        /// </summary>
        public class Competitor
        {
            public string abbreviation { get; set; }
            public string age_group { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public Formation formation { get; set; }
            public string gender { get; set; }
            public string id { get; set; }
            public Jersey jersey { get; set; }
            public Manager manager { get; set; }
            public string name { get; set; }
            public List<Player> players { get; set; }
            public string qualifier { get; set; }
            /// <summary>
            /// Another verbatim identifier: virtual is a keyword, so the @ prefix lets the property
            /// be named virtual.
            /// </summary>
            public bool @virtual { get; set; }
        }

        public class Lineups
        {
            public List<Competitor> competitors { get; set; }
        }

        public class Channel
        {
            public string country { get; set; }
            public string country_code { get; set; }
            public string name { get; set; }
            public string url { get; set; }
        }

        /// <summary>
        /// Event-level side summary used by SportEvent.competitors. Unlike Competitor above, it
        /// carries form and other_season_id and has no players, and it is a distinct type, so the
        /// two cannot be assigned to each other.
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
            public string qualifier { get; set; }
            public bool @virtual { get; set; }
        }

        /// <summary>
        /// CompetitionProperties, GroupProperties and SportEventProperties are bool flag sets, with
        /// standings, lineups_availability and scores kept as strings. Each bool reads false when
        /// unset, so false cannot tell "off" apart from "not provided".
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
            public string standings { get; set; }
            public bool team_squads { get; set; }
        }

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
        /// Groups the three flag levels; any of the three references may be null, so each needs a
        /// check before its flags are read.
        /// </summary>
        public class Coverage
        {
            public CompetitionProperties competition_properties { get; set; }
            public GroupProperties group_properties { get; set; }
            public SportEventProperties sport_event_properties { get; set; }
            public string type { get; set; }
        }

        public class Attendance
        {
            /// <summary>
            /// count is a plain int, so an event whose attendance was never filled in reports 0.
            /// </summary>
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

        public class Round
        {
            /// <summary>
            /// All three int fields default to 0, and nothing checks cup_round_sport_event_number
            /// against cup_round_number_of_sport_events.
            /// </summary>
            public int cup_round_number_of_sport_events { get; set; }
            public int cup_round_sport_event_number { get; set; }
            public string name { get; set; }
            public int number { get; set; }
            public string other_sport_event_id { get; set; }
        }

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

        public class Stage
        {
            public string end_date { get; set; }
            public int order { get; set; }
            public string phase { get; set; }
            public string start_date { get; set; }
            public string type { get; set; }
            public string year { get; set; }
        }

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
        /// reduced_capacity and reduced_capacity_max are independent. reduced_capacity_max is 0
        /// when not set, and nothing here keeps it below capacity or ties it to the flag.
        /// </summary>
        public class Venue
        {
            public int capacity { get; set; }
            public bool changed { get; set; }
            public string city_name { get; set; }
            public string country_code { get; set; }
            public string country_name { get; set; }
            public string id { get; set; }
            public string map_coordinates { get; set; }
            public string name { get; set; }
            public bool reduced_capacity { get; set; }
            public int reduced_capacity_max { get; set; }
        }

        public class SportEvent
        {
            public List<Channel> channels { get; set; }
            public List<Competitor2> competitors { get; set; }
            public Coverage coverage { get; set; }
            public string id { get; set; }
            public string replaced_by { get; set; }
            /// <summary>
            /// resume_time is a non-nullable DateTime, so events that never set it read
            /// DateTime.MinValue; test against that value, not null. replaced_by is a string that
            /// stays null when unset.
            /// </summary>
            public DateTime resume_time { get; set; }
            public SportEventConditions sport_event_conditions { get; set; }
            public SportEventContext sport_event_context { get; set; }
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public Venue venue { get; set; }
        }

        public class BallLocation
        {
            public int order { get; set; }
            public string qualifier { get; set; }
            public int x { get; set; }
            public int y { get; set; }
        }

        /// <summary>
        /// All three clock fields are strings with no parsing here, so turning them into durations
        /// is up to the caller.
        /// </summary>
        public class Clock
        {
            public string played { get; set; }
            public string stoppage_time_announced { get; set; }
            public string stoppage_time_played { get; set; }
        }

        public class PeriodScore
        {
            public int away_score { get; set; }
            public int home_score { get; set; }
            public int number { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// Holds running and split scores as ints: home_score and away_score alongside normaltime,
        /// overtime and aggregate pairs, all defaulting to 0. Nothing derives one from another, so
        /// home_score 2 with home_normaltime_score 0 is representable. winner_id and
        /// aggregate_winner_id are strings, null when unset. match_tie, decided_by_fed and
        /// scout_abandoned default to false.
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
        /// generated_at defaults to DateTime.MinValue; lineups, sport_event and sport_event_status
        /// are references that stay null until assigned.
        /// </summary>
        public class Value
        {
            public DateTime generated_at { get; set; }
            public Lineups lineups { get; set; }
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }
        }

        /// <summary>
        /// Same envelope shape as RootSimulation, but a separate type. ProcessResult defaults to
        /// false, and nothing here guarantees Value is non-null when it is true.
        /// </summary>
        public class RootSoccerEventLineup
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
