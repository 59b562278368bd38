/*
 * Declares plain data holders nested inside SimulationModel, with no behavior beyond
 * auto-properties. RootSimulation is the entry type: it pairs a Value payload with ErrorCode,
 * ErrorMessage and a ProcessResult flag. Value fans out into a competitor list and LastMeeting
 * entries. Each LastMeeting joins a SportEvent (context, coverage, venue, conditions), a
 * SportEventStatus (scores, period scores, ball locations, clock) and Statistics. Statistics nests
 * down through Totals and Competitor4 to team-level Statistics2 and per-player Statistics3.
 * LatestSimulation stands apart: no other type here refers to it, and it flattens two sides into
 * names and nullable counters.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    /// <summary>
    /// Serves only as a container: every model is a public nested class, so outside code names them
    /// as SimulationModel.Competitor and so on, and they never clash with same-named classes nested
    /// in other models.
    /// </summary>
    public class SimulationModel
    {

        /// <summary>
        /// A flat record whose counters are int?, so an unset value stays null instead of reading
        /// as 0. Callers must pick a fallback (for example with ?? 0) before doing arithmetic,
        /// because adding null to a number yields null. underOver and goalYes are free text with no
        /// format enforced here.
        /// </summary>
        public class LatestSimulation
        {          
            public string homeName { get; set; }
            public string awayName { get; set; }
            public int? HBallPosition { get; set; }
            public int? ABallPosition { get; set; }
            public int? HShotTotal { get; set; }
            public int? AShotTotal { get; set; }
            public int? HOffsides { get; set; }
            public int? AOffsides { get; set; }
            public int? HFTResult { get; set; }
            public int? HHTresult { get; set; }
            public int? Hcorner { get; set; }
            public int? HyellowCard { get; set; }
            public int? HredCard { get; set; }
            public int? AFTResult { get; set; }
            public int? AHTresult { get; set; }
            public int? Acorner { get; set; }
            public int? AyellowCard { get; set; }
            public int? AredCard { get; set; }
            public string underOver { get; set; }
            public string goalYes { get; set; }
        }

        /// <summary>
        /// Element type of Value.competitors. Competitor2 and Competitor3 below declare the same
        /// seven string properties but are separate types, so an instance of one cannot be assigned
        /// to the other without copying each field.
        /// </summary>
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


        public class Sport
        {
            public string id { get; set; }
            public string name { get; set; }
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

        /// <summary>
        /// Dates and year are kept as strings rather than DateTime, so sorting them compares text,
        /// and any parsing is left to whoever reads the object; Stage below follows the same
        /// pattern.
        /// </summary>
        public class Season
        {
            public string id { get; set; }
            public string name { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
            public string competition_id { get; set; }
        }

        public class Stage
        {
            /// <summary>
            /// order here and Round.number are non-nullable ints, so a value that was never set
            /// reads as 0, which cannot be told apart from a real 0.
            /// </summary>
            public int order { get; set; }
            public string type { get; set; }
            public string phase { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
        }

        public class Round
        {
            public int number { get; set; }
        }

        public class Competitor2
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public string gender { get; set; }
        }

        /// <summary>
        /// One row of a group table; every numeric column is a non-nullable int defaulting to 0.
        /// goals_diff is stored as its own value, and nothing here keeps it equal to goals_for
        /// minus goals_against.
        /// </summary>
        public class Standing
        {
            public int rank { get; set; }
            public int played { get; set; }
            public int win { get; set; }
            public int loss { get; set; }
            public int draw { get; set; }
            public int goals_for { get; set; }
            public int goals_against { get; set; }
            public int goals_diff { get; set; }
            /// <summary>
            /// Typed as Competitor2, not Competitor, even though the fields match, so code handling
            /// both lists needs separate handling or a copy step.
            /// </summary>
            public Competitor2 competitor { get; set; }
            public int points { get; set; }
            public string current_outcome { get; set; }
            public int change { get; set; }
        }

        public class Group
        {
            public string id { get; set; }
            public string name { get; set; }
            public string group_name { get; set; }
            /// <summary>
            /// The list is not initialized, so a Group built without it holds null, and iterating
            /// it needs a null guard; the same holds for every List property in this file.
            /// </summary>
            public List<Standing> standings { get; set; }
        }



        /// <summary>
        /// Each member is a reference that stays null until assigned, so a chain such as
        /// sport_event_context.season.name needs a null check at every step.
        /// </summary>
        public class SportEventContext
        {
            public Sport sport { get; set; }
            public Category category { get; set; }
            public Competition competition { get; set; }
            public Season season { get; set; }
            public Stage stage { get; set; }
            public Round round { get; set; }
            public List<Group> groups { get; set; }
        }

        /// <summary>
        /// Most coverage flags are bool and read false when never set, while lineups_availability
        /// and scores are strings and read null.
        /// </summary>
        public class SportEventProperties
        {
            public bool lineups { get; set; }
            public bool extended_player_stats { get; set; }
            public bool extended_team_stats { get; set; }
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

        public class Competitor3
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
            public int capacity { get; set; }
            public string city_name { get; set; }
            public string country_name { get; set; }
            public string map_coordinates { get; set; }
            public string country_code { get; set; }
        }

        public class Referee
        {
            public string id { get; set; }
            public string name { get; set; }
            public string nationality { get; set; }
            public string country_code { get; set; }
            public string type { get; set; }
        }

        public class Ground
        {
            public bool neutral { get; set; }
        }

        public class SportEventConditions
        {
            public List<Referee> referees { get; set; }
            public Ground ground { get; set; }
        }

        public class SportEvent
        {
            public string id { get; set; }
            /// <summary>
            /// start_time is a non-nullable DateTime, so an event created without one holds
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public SportEventContext sport_event_context { get; set; }
            public Coverage coverage { get; set; }
            /// <summary>
            /// Uses Competitor3, a type distinct from the Competitor and Competitor2 lists even
            /// though their fields are identical.
            /// </summary>
            public List<Competitor3> competitors { get; set; }
            public Venue venue { get; set; }
            public SportEventConditions sport_event_conditions { get; set; }
        }

        /// <summary>
        /// home_score, away_score and number are plain ints defaulting to 0; type is a string, left
        /// null if unset.
        /// </summary>
        public class PeriodScore
        {
            public int home_score { get; set; }
            public int away_score { get; set; }
            public string type { get; set; }
            public int number { get; set; }
        }

        /// <summary>
        /// x, y and order are ints with no range enforced; nothing in the type sorts a list of
        /// these by order.
        /// </summary>
        public class BallLocation
        {
            public int order { get; set; }
            public int x { get; set; }
            public int y { get; set; }
            public string qualifier { get; set; }
        }

        public class Clock
        {
            public string played { get; set; }
        }

        /// <summary>
        /// home_score and away_score are plain ints, while the Statistics2 and Statistics3 counters
        /// are int?, so mixing them in one expression lifts the result to int?.
        /// </summary>
        public class SportEventStatus
        {
            public string status { get; set; }
            public string match_status { get; set; }
            public int home_score { get; set; }
            public int away_score { get; set; }
            public List<PeriodScore> period_scores { get; set; }
            public List<BallLocation> ball_locations { get; set; }
            public Clock clock { get; set; }
        }

        /// <summary>
        /// Team-level counters, all int?, so a side with no figure reported keeps null. Statistics3
        /// is the per-player counterpart: it shares the card, corner, offside and some shot fields,
        /// but lacks ball_possession, fouls and shots_total, and adds goals_scored, assists and
        /// substitution counts.
        /// </summary>
        public class Statistics2
        {
            public int? yellow_cards { get; set; }
            public int? yellow_red_cards { get; set; }
            public int? red_cards { get; set; }
            public int? corner_kicks { get; set; }
            public int? shots_total { get; set; }
            public int? shots_on_target { get; set; }
            public int? shots_off_target { get; set; }
            public int? shots_blocked { get; set; }
            public int? ball_possession { get; set; }
            public int? free_kicks { get; set; }
            public int? offsides { get; set; }
            public int? goal_kicks { get; set; }
            public int? throw_ins { get; set; }
            public int? shots_saved { get; set; }
            public int? fouls { get; set; }
            public int? injuries { get; set; }
            public int? cards_given { get; set; }
        }

        public class Statistics3
        {
            public int? goals_scored { get; set; }
            public int? yellow_cards { get; set; }
            public int? yellow_red_cards { get; set; }
            public int? red_cards { get; set; }
            public int? own_goals { get; set; }
            public int? assists { get; set; }
            public int? substituted_in { get; set; }
            public int? substituted_out { get; set; }
            public int? offsides { get; set; }
            public int? corner_kicks { get; set; }
            public int? shots_on_target { get; set; }
            public int? shots_off_target { get; set; }
            public int? shots_blocked { get; set; }
        }

        public class Player
        {
            public Statistics3 statistics { get; set; }
            public string id { get; set; }
            public string name { get; set; }
            public bool starter { get; set; }
        }

        /// <summary>
        /// Joins one side's team statistics with its player list, and is reached through
        /// LastMeeting.statistics.totals.competitors.
        /// </summary>
        public class Competitor4
        {
            public string id { get; set; }
            public string name { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
            public Statistics2 statistics { get; set; }
            public List<Player> players { get; set; }
        }

        public class Totals
        {
            public List<Competitor4> competitors { get; set; }
        }

        public class Statistics
        {
            public Totals totals { get; set; }
        }

        /// <summary>
        /// Bundles one past game with its status and statistics; Value.last_meetings holds a list
        /// of these.
        /// </summary>
        public class LastMeeting
        {
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }
            public Statistics statistics { get; set; }
        }


        public class NextMeeting
        {
        }

        /// <summary>
        /// generated_at defaults to DateTime.MinValue if never set, and the three lists default to
        /// null.
        /// </summary>
        public class Value
        {
            public DateTime generated_at { get; set; }
            public List<Competitor> competitors { get; set; }
            public List<LastMeeting> last_meetings { get; set; }
            public List<NextMeeting> next_meetings { get; set; }
        }

        /// <summary>
        /// Outer envelope. ProcessResult is a bool defaulting to false, and ErrorCode and
        /// ErrorMessage are strings. Nothing here ties the three together or guarantees that Value
        /// is non-null when ProcessResult is true.
        /// </summary>
        public class RootSimulation
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
