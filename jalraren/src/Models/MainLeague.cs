/*
 * Shapes of a league list answer. RootMainLeague wraps a ValueMainLeague whose mainLeagues holds
 * one entry per league, next to the error fields and a ProcessResult flag.
 */
using System.Collections.Generic;

namespace jalraren.Models.MainLeagues
{
    public class MainLeague
    {
        /// <summary>
        /// Id and LeagueId are separate numbers, and nothing here ties one to the other.
        /// </summary>
        public int Id { get; set; }
        public int LeagueId { get; set; }
        public string LeagueFlag { get; set; }
        public string LeagueName { get; set; }
        /// <summary>
        /// "soccer" or "basketball": the basketball standings list shows the basketball ones.
        /// </summary>
        public string Sport { get; set; }
    }

    public class ValueMainLeague
    {
        public List<MainLeague> mainLeagues { get; set; }
    }

    public class RootMainLeague
    {
        public ValueMainLeague Value { get; set; }
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
