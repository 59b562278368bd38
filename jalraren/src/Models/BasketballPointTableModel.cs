/*
 * Describes the basketball season table from the team up to the envelope: a row gives one
 * competitor's rank and record, a group holds ranked rows, a standing holds groups under a type,
 * and the value holds the standings with the time they were generated. Member names stay lower
 * case with underscores to match the feed's keys.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models.BasketballPointTableModel
{
    /// <summary>
    /// The answer of BasketballV2/SeasonTable: standings[0] overall, [1] home, [2] away, each split
    /// into groups of ranked rows; the shape of SeasonTables.RootSeason with points for and against
    /// in place of goals.
    /// </summary>
    public class BasketballPointCompetitor
    {
        public string id { get; set; }
        public string name { get; set; }
        public string country { get; set; }
        public string country_code { get; set; }
        public string abbreviation { get; set; }
    }

    public class BasketballPointRow
    {
        /// <summary>
        /// Every count is an int, so a key the feed leaves out reads as 0, not null.
        /// </summary>
        public int rank { get; set; }
        public int played { get; set; }
        public int win { get; set; }
        public int draw { get; set; }
        public int loss { get; set; }
        /// <summary>
        /// points_for and points_against take the place of goals for and against, so their
        /// difference is the basketball counterpart of goal difference.
        /// </summary>
        public int points_for { get; set; }
        public int points_against { get; set; }
        public int points { get; set; }
        public BasketballPointCompetitor competitor { get; set; }
    }

    public class BasketballPointGroup
    {
        public string id { get; set; }
        public string name { get; set; }
        public List<BasketballPointRow> standings { get; set; }
    }

    public class BasketballPointStanding
    {
        public string type { get; set; }
        public List<BasketballPointGroup> groups { get; set; }
    }

    public class ValueBasketballPointTable
    {
        /// <summary>
        /// Json.NET parses generated_at into a DateTime; when the key is missing it stays
        /// DateTime.MinValue.
        /// </summary>
        public DateTime generated_at { get; set; }
        public List<BasketballPointStanding> standings { get; set; }
    }

    public class RootBasketballPointTable
    {
        public ValueBasketballPointTable Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
