/*
 * Describes one team's season statistics as data-only classes nested in
 * SoccerTeamSeasonalStatModel. RootSeasonStat wraps a Value holding the Season and a Competitor,
 * and that Competitor carries team Statistics and a list of PlayerStat entries. teamStatistics and
 * playerStatistic are separate flat rows made only of strings. Counters are int?, so a counter
 * that is never set is null rather than 0; average_ball_possession is the one exception.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class SoccerTeamSeasonalStatModel
    {
        public SoccerTeamSeasonalStatModel()
        {
        }
        /// <summary>
        /// Pairs a label string item with a text itemvalue, so any number stored here has to be
        /// formatted as a string first, for example 12 becomes "12".
        /// </summary>
        public class teamStatistics
        {
            public string item { get; set; }
            public string itemvalue { get; set; }
            public string itembgcolor { get; set; }
        }

        /// <summary>
        /// Every count is text, so sorting rows by these fields orders them as strings, with "10"
        /// placed before "9" unless the values are parsed first.
        /// </summary>
        public class playerStatistic
        {
            public string playerId { get; set; }
            public string playerName { get; set; }
            public string playerCountry { get; set; }
            public string playermatchplayed { get; set; }
            public string playergoal { get; set; }
            public string playerassist { get; set; }
            public string playeryellow { get; set; }
            public string playerredcard { get; set; }
            public string playergoalbyhead { get; set; }
            public string playergoalbyfoot { get; set; }
            public string playergoalbypenalty { get; set; }
            public string itembgcolor { get; set; }
            public string itemvalue { get; set; }
        }

        public class Sport
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Season
        {
            public string id { get; set; }
            public string name { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
            public string competition_id { get; set; }
            public Sport sport { get; set; }
        }

        /// <summary>
        /// Nullable counters keep absent values distinct from 0, and adding them lifts null:
        /// shots_on_target 5 plus a null shots_off_target gives null, not 5.
        /// average_ball_possession is a plain double, so an absent value reads 0.0.
        /// </summary>
        public class Statistics
        {
            public int? shots_on_target { get; set; }
            public int? shots_total { get; set; }
            public int? shots_off_target { get; set; }
            public int? corner_kicks { get; set; }
            public double average_ball_possession { get; set; }
            public int? shots_blocked { get; set; }
            public int? free_kicks { get; set; }
            public int? offsides { get; set; }
            public int? matches_played { get; set; }
            public int? shots_on_post { get; set; }
            public int? shots_on_bar { get; set; }
            public int? goals_by_foot { get; set; }
            public int? goals_by_head { get; set; }
            public int? yellow_cards { get; set; }
            public int? cards_given { get; set; }
            public int? red_cards { get; set; }
            public int? goals_scored { get; set; }
            public int? goals_conceded { get; set; }
            public int? yellow_red_cards { get; set; }
            public int? penalties_missed { get; set; }
            public int? goals_scored_first_half { get; set; }
            public int? goals_scored_second_half { get; set; }
            public int? goals_conceded_first_half { get; set; }
            public int? goals_conceded_second_half { get; set; }
        }

        /// <summary>
        /// These are per-player season counters, all int?. This type is unrelated to
        /// SoccerEventSummaryModel.Statistics2 despite the shared name.
        /// </summary>
        public class Statistics2
        {
            public int? goals_scored { get; set; }
            public int? yellow_cards { get; set; }
            public int? yellow_red_cards { get; set; }
            public int? red_cards { get; set; }
            public int? corner_kicks { get; set; }
            public int? shots_on_target { get; set; }
            public int? shots_off_target { get; set; }
            public int? shots_blocked { get; set; }
            public int? goals_by_penalty { get; set; }
            public int? own_goals { get; set; }
            public int? assists { get; set; }
            public int? goals_by_head { get; set; }
            public int? substituted_in { get; set; }
            public int? substituted_out { get; set; }
            public int? penalties_missed { get; set; }
            public int? offsides { get; set; }
            public int? matches_played { get; set; }
            public int? cards_given { get; set; }
        }

        /// <summary>
        /// Links a player id and name to that player's Statistics2; statistics may be null when
        /// absent.
        /// </summary>
        public class PlayerStat
        {
            public string id { get; set; }
            public string name { get; set; }
            public Statistics2 statistics { get; set; }
        }

        public class Competitor
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string gender { get; set; }
            public Statistics statistics { get; set; }
            public List<PlayerStat> players { get; set; }
        }

        /// <summary>
        /// generated_at is a non-nullable DateTime and reads DateTime.MinValue if never set.
        /// </summary>
        public class Value
        {
            public DateTime generated_at { get; set; }
            public Season season { get; set; }
            public Competitor competitor { get; set; }
        }

        /// <summary>
        /// Same envelope shape as the other root types, but a distinct type. ProcessResult defaults
        /// to false and is not tied to whether Value is present.
        /// </summary>
        public class RootSeasonStat
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
