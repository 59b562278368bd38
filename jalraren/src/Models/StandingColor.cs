/*
 * Pairs a season id with a list of status-to-background-colour entries, all kept as unvalidated
 * strings.
 */
using System.Collections.Generic;

namespace jalraren.Models
{
    public class StandingColor
    {
        public string SeasonId { get; set; }
        public List<StandingColorList> StateList { get; set; }
    }

    public class StandingColorList
    {
        public string Status { get; set; }
        public string BgColor { get; set; }
    }
}
