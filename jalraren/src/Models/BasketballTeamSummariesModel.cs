/*
 * Plain data holders for a list of basketball match summaries. RootBasketballTeamSummaries wraps a
 * Value holding generated_at and a list of Summary items. Each Summary joins a SportEvent (time,
 * venue, teams and competition context), a SportEventStatus (scores, period scores, clock) and a
 * Statistics block whose totals carry per-team and per-player box-score figures. Competitor and
 * Competitor2 both describe a team but appear in different places: Competitor sits in
 * sport_event.competitors, while Competitor2 sits under statistics.totals and adds team
 * Statistics2 and a Player list. Because the types are nested, outside code names them through the
 * outer class, which keeps generic names such as Value and Venue apart from same-named types in
 * other model files.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class BasketballTeamSummariesModel
    {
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
            /// order is a non-nullable int, so an absent key gives 0.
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
            public string name { get; set; }
            /// <summary>
            /// These two are int?, so a round with no such value stays null instead of reading as
            /// 0, unlike number above.
            /// </summary>
            public int? cup_round_sport_event_number { get; set; }
            public int? cup_round_number_of_sport_events { get; set; }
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
            /// groups has no initializer, so it stays null when the key is absent. Check it before
            /// iterating.
            /// </summary>
            public List<Group> groups { get; set; }
        }

        /// <summary>
        /// A single coverage entry: type is the string naming it and value is its bool setting.
        /// </summary>
        public class Property
        {
            public string type { get; set; }
            public bool value { get; set; }
        }

        public class Coverage
        {
            public bool live { get; set; }
            public List<Property> properties { get; set; }
        }

        public class Competitor
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            /// <summary>
            /// qualifier is a string that also appears on Competitor2, so entries in the two
            /// competitor lists can be matched by it or by id.
            /// </summary>
            public string qualifier { get; set; }
        }

        public class Ground
        {
            public bool neutral { get; set; }
        }

        public class SportEventConditions
        {
            public Ground ground { get; set; }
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

        public class SportEvent
        {
            public string id { get; set; }
            /// <summary>
            /// start_time is a DateTime, while the date fields in Season and Stage stay strings.
            /// </summary>
            public DateTime start_time { get; set; }
            public bool start_time_confirmed { get; set; }
            public SportEventContext sport_event_context { get; set; }
            public Coverage coverage { get; set; }
            public List<Competitor> competitors { get; set; }
            public SportEventConditions sport_event_conditions { get; set; }
            public Venue venue { get; set; }
        }

        /// <summary>
        /// One entry per period, identified by number plus a type string. Nothing here orders the
        /// list, so sort on number if sequence matters.
        /// </summary>
        public class PeriodScore
        {
            public int home_score { get; set; }
            public int away_score { get; set; }
            public string type { get; set; }
            public int number { get; set; }
        }

        public class Clock
        {
            /// <summary>
            /// played and remaining are strings, so any clock arithmetic needs parsing first.
            /// </summary>
            public string played { get; set; }
            public string remaining { get; set; }
        }

        public class SportEventStatus
        {
            public string status { get; set; }
            public string match_status { get; set; }
            public int home_score { get; set; }
            public int away_score { get; set; }
            /// <summary>
            /// winner_id is a string id that can be compared with a competitor's id.
            /// </summary>
            public string winner_id { get; set; }
            public List<PeriodScore> period_scores { get; set; }
            public Clock clock { get; set; }
        }

        /// <summary>
        /// Team-level box score for a Competitor2. Each shooting category has a total and a
        /// successful count, so a percentage is successful over total: 12 of 30 three-pointers
        /// gives 40 percent. Guard against a total of 0 before dividing.
        /// </summary>
        public class Statistics2
        {
            public int assists { get; set; }
            public int rebounds { get; set; }
            public int ball_possession { get; set; }
            public int fouls { get; set; }
            public int shots_blocked { get; set; }
            public int free_throw_attempts_total { get; set; }
            public int free_throw_attempts_successful { get; set; }
            public int two_point_attempts_total { get; set; }
            public int two_point_attempts_successful { get; set; }
            public int three_point_attempts_total { get; set; }
            public int three_point_attempts_successful { get; set; }
            public int timeouts { get; set; }
            public int biggest_lead { get; set; }
            public int time_spent_in_lead { get; set; }
            public int team_leads { get; set; }
            public int offensive_rebounds { get; set; }
            public int defensive_rebounds { get; set; }
            public int turnovers { get; set; }
            public int steals { get; set; }
            public int team_rebounds { get; set; }
            public int team_turnovers { get; set; }
            /// <summary>
            /// The leader fields come in pairs: a player name string and that player's count.
            /// </summary>
            public string leader_points_player { get; set; }
            public int leader_points { get; set; }
            public string leader_assists_player { get; set; }
            public int leader_assists { get; set; }
            public string leader_rebounds_player { get; set; }
            public int leader_rebounds { get; set; }
        }

        /// <summary>
        /// Per-player box score. minutes is a string, while every other field here is an int. Made
        /// and attempted pairs give percentages the same way: 5 made of 8 attempted is 62.5
        /// percent.
        /// </summary>
        public class Statistics3
        {
            public string minutes { get; set; }
            public int field_goals_made { get; set; }
            public int field_goals_attempted { get; set; }
            public int three_pointers_made { get; set; }
            public int three_pointers_attempted { get; set; }
            public int free_throws_made { get; set; }
            public int free_throws_attempted { get; set; }
            public int offensive_rebounds { get; set; }
            public int defensive_rebounds { get; set; }
            public int total_rebounds { get; set; }
            public int assists { get; set; }
            public int turnovers { get; set; }
            public int steals { get; set; }
            public int blocks { get; set; }
            public int personal_fouls { get; set; }
            public int technical_fouls { get; set; }
            public int points { get; set; }
        }

        public class Player
        {
            public Statistics3 statistics { get; set; }
            public string id { get; set; }
            public string name { get; set; }
        }

        public class Competitor2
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
            public List<Competitor2> competitors { get; set; }
        }

        /// <summary>
        /// statistics, then totals, then competitors is the path to the team and player figures.
        /// Any link in that chain stays null when the source omits it.
        /// </summary>
        public class Statistics
        {
            public Totals totals { get; set; }
        }

        public class Summary
        {
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }
            public Statistics statistics { get; set; }
        }

        /// <summary>
        /// summaries holds one Summary per match, and generated_at is the only timestamp at this
        /// level.
        /// </summary>
        public class Value
        {
            public DateTime generated_at { get; set; }
            public List<Summary> summaries { get; set; }
        }

        public class RootBasketballTeamSummaries
        {
            public Value Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
