/*
 * Describes a player profile as data-only classes nested in SoccerPlayerProfileModel. RootPProf
 * wraps a ValuePProf, which holds the player's details, a list of competitors and a list of roles,
 * together with error fields and ProcessResult. latestPlayerMainProfileModel is a separate flat
 * shape made only of strings. With no logic or initializers, any value that is never set stays
 * null, 0 or false.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class SoccerPlayerProfileModel
    {
        public SoccerPlayerProfileModel()
        {
        }
        /// <summary>
        /// Every field is a string, so dates and the jersey value are held as text in whatever
        /// format the code filling it writes, unlike the int jersey_number in RolePProf.
        /// </summary>
        public class latestPlayerMainProfileModel
        {
            public string TeamImage { get; set; }
            public string TeamName { get; set; }
            public string StartDate { get; set; }
            public string EndDate { get; set; }
            public string JerseyN { get; set; }
            public string itembgcolor { get; set; }
        }

        public class PlayerPProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string type { get; set; }
            public string date_of_birth { get; set; }
            public string nationality { get; set; }
            public string country_code { get; set; }
            /// <summary>
            /// height, weight and jersey_number are non-nullable ints, so an unknown value reads 0
            /// and cannot be told apart from a real 0.
            /// </summary>
            public int height { get; set; }
            public int weight { get; set; }
            public int jersey_number { get; set; }
            public string preferred_foot { get; set; }
            public string place_of_birth { get; set; }
            public string gender { get; set; }
        }

        public class CompetitorPProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string gender { get; set; }
        }

        /// <summary>
        /// Adds age_group to the fields of CompetitorPProf; the two remain separate types with no
        /// conversion between them.
        /// </summary>
        public class Competitor2PProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string gender { get; set; }
            public string age_group { get; set; }
        }

        /// <summary>
        /// active defaults to false when never set, and start_date and end_date are strings, so any
        /// date ordering of roles needs parsing first.
        /// </summary>
        public class RolePProf
        {
            public string type { get; set; }
            public bool active { get; set; }
            public Competitor2PProf competitor { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public int jersey_number { get; set; }
        }

        public class ValuePProf
        {
            public DateTime generated_at { get; set; }
            public PlayerPProf player { get; set; }
            public List<CompetitorPProf> competitors { get; set; }
            public List<RolePProf> roles { get; set; }
        }

        /// <summary>
        /// ProcessResult, Value and the error strings are independent; nothing here makes them
        /// mutually exclusive.
        /// </summary>
        public class RootPProf
        {
            public ValuePProf Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
