/*
 * Plain property classes whose lowercase names match the JSON keys that Newtonsoft.Json fills,
 * nested the way the payload is: a response wraps a value holding sports, categories and
 * tournaments, or head-to-head data with players, probabilities and last meetings. The view
 * deserializes RootBasketballSimulation and reads its last meetings. latestBSimulationModel is not
 * parsed from JSON. The view fills it with the averages it computes from those meetings, and the
 * timer reads it back for display.
 */
using System.Collections.Generic;

namespace jalraren.Models
{
    public static class BasketballSimulationModel
    {
        public class BasketballSimulationResponse
        {
            /// <summary>
            /// The @ escapes the C# keyword, so the serializer sees this property as "object".
            /// </summary>
            public string @object { get; set; }
            public Value value { get; set; }
        }
        public class CompetitionInfo
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class QueryBasketball
        {
            public string @object { get; set; }
            public QueryResult value { get; set; }
        }
        public class Competitor
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string qualifier { get; set; }
        }
        public class HomeTeamsQueryResponse
        {
            public string @object { get; set; }
            public HomeTeamsQueryResult value { get; set; }
        }

        public class HomeTeamsQueryResult
        {
            public string sport_name { get; set; }
            public string sport_id { get; set; }
            public List<Category> categories { get; set; }
        }

        public class Category
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country_code { get; set; }
            public List<Tournament> tournaments { get; set; }
        }

        public class Tournament
        {
            public string id { get; set; }
            public string name { get; set; }
        }
        public class Period
        {
            public int home_score { get; set; }
            public int away_score { get; set; }
            public int number { get; set; }
            public string type { get; set; }
        }
        public class QueryResult
        {
            public List<Probability> probabilities { get; set; }
            /// <summary>
            /// Event ids arrive as a JSON array of integers.
            /// </summary>
            public int[] behind_event_ids { get; set; }
            public List<Player> players { get; set; }
            /// <summary>
            /// For each meeting the view reads competitors 0 and 1 and period_scores 0 to 3
            /// directly, so shorter arrays make it throw.
            /// </summary>
            public List<LastMeeting> last_meetings { get; set; }
        }
        public class Value
        {
            public List<Sport> sports { get; set; }
        }

        public class Sport
        {
            public string id { get; set; }
            public string name { get; set; }
            public List<Category> categories { get; set; }
        }
        public class Player
        {
            public string id { get; set; }
            public string type { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Nullable, so a missing or null jersey number deserializes to null instead of
            /// failing.
            /// </summary>
            public int? jersey_number { get; set; }
            public string position { get; set; }
        }

        public class Probability
        {
            public string id { get; set; }
            /// <summary>
            /// Typed as object so any JSON value type deserializes here. Callers must check the
            /// runtime type before doing arithmetic with it.
            /// </summary>
            public object percentage { get; set; }
        }


        public class LastMeeting
        {
            public double start { get; set; }
            public SportEvent sport_event { get; set; }
            public SportEventStatus sport_event_status { get; set; }

        }

        public class SportEvent
        {
            public string id { get; set; }
            /// <summary>
            /// The view splits each id on ':' and reads the third part, so every id needs at least
            /// three colon-separated parts.
            /// </summary>
            public Competitor[] competitors { get; set; }
        }
        public class SportEventStatus
        {
            /// <summary>
            /// Indexed 0 to 3 as periods one to four. Entries past index 3 are ignored by the view.
            /// </summary>
            public List<Period> period_scores { get; set; }
            public int home_score { get; set; }
            public int away_score { get; set; }
        }

        /// <summary>
        /// Filled by the view: HFP/AFP through HFORP/AFORP hold the truncated averages of
        /// period_scores 0 to 3 in that order. HFTResult and AFTResult hold the sum of those four
        /// averages per side.
        /// </summary>
        public class latestBSimulationModel
        {
            public int? HFTResult { get; set; }
            public int? AFTResult { get; set; }
            public int? HFPResult { get; set; }
            public int? AFPResult { get; set; }
            public int? HSPResult { get; set; }
            public int? ASPResult { get; set; }
            public int? HTPResult { get; set; }
            public int? ATPresult { get; set; }
            public int? HFORPresult { get; set; }
            public int? AFORPresult { get; set; }
            /// <summary>
            /// The combined home and away average minus 5, as text. It stays null unless a
            /// computation finishes, and the view takes null to mean there is no result.
            /// </summary>
            public string underOver { get; set; }
            public string homeName { get; set; }
            public string awayName { get; set; }
        }

        public class RootBasketballSimulation
        {
            public string @object { get; set; }
            /// <summary>
            /// Capital V still binds to the JSON key "value", because Newtonsoft matches property
            /// names case-insensitively by default.
            /// </summary>
            public QueryResult Value { get; set; }
        }
    }
}
