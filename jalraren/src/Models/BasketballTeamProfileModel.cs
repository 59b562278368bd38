/*
 * Plain data holders for a basketball team profile. RootBTeamProf wraps a ValueBTeamProf payload
 * next to ErrorCode, ErrorMessage and a ProcessResult flag, and the payload nests the team, its
 * category, sport, jerseys, manager, venue and roster. The types carry no behaviour. Their
 * lowercase snake_case property names are what a name-matching JSON deserializer binds to, so
 * renaming a property changes which key fills it.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class BasketballTeamProfileModel
    {
        public class CompetitorBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country { get; set; }
            public string country_code { get; set; }
            public string abbreviation { get; set; }
            public string gender { get; set; }
        }

        public class CategoryBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string country_code { get; set; }
        }

        public class SportBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
        }

        public class JerseyBTeamProf
        {
            public string type { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keyword base be used as a property name. Reflection and
            /// serializers still see the name as base.
            /// </summary>
            public string @base { get; set; }
            public string sleeve { get; set; }
            public string number { get; set; }
            /// <summary>
            /// squares, stripes, horizontal_stripes and split are non-nullable bools, so a missing
            /// key leaves them false rather than unknown.
            /// </summary>
            public bool squares { get; set; }
            public bool stripes { get; set; }
            public bool horizontal_stripes { get; set; }
            public bool split { get; set; }
            public string shirt_type { get; set; }
            public string sleeve_detail { get; set; }
        }

        public class ManagerBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// Dates of birth stay as raw strings, unlike generated_at, so any parsing or
            /// formatting is left to the consumer.
            /// </summary>
            public string date_of_birth { get; set; }
            public string nationality { get; set; }
            public string country_code { get; set; }
            public string preferred_foot { get; set; }
            public string gender { get; set; }
        }

        public class VenueBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// capacity is a non-nullable int, so an absent value reads as 0 and cannot be told
            /// apart from a real zero.
            /// </summary>
            public int capacity { get; set; }
            public string city_name { get; set; }
            public string country_name { get; set; }
            /// <summary>
            /// map_coordinates is a single string and is not split into separate parts here.
            /// </summary>
            public string map_coordinates { get; set; }
            public string country_code { get; set; }
        }

        public class PlayerBTeamProf
        {
            public string id { get; set; }
            public string name { get; set; }
            public string type { get; set; }
            public string date_of_birth { get; set; }
            public string nationality { get; set; }
            public string country_code { get; set; }
            /// <summary>
            /// height, weight and jersey_number default to 0 when the source omits them. Treat a 0
            /// as possibly missing before displaying it.
            /// </summary>
            public int height { get; set; }
            public int weight { get; set; }
            public int jersey_number { get; set; }
            public string preferred_foot { get; set; }
            public string place_of_birth { get; set; }
            public string gender { get; set; }
        }

        public class ValueBTeamProf
        {
            public DateTime generated_at { get; set; }
            public CompetitorBTeamProf competitor { get; set; }
            public CategoryBTeamProf category { get; set; }
            public SportBTeamProf sport { get; set; }
            public List<JerseyBTeamProf> jerseys { get; set; }
            public ManagerBTeamProf manager { get; set; }
            public VenueBTeamProf venue { get; set; }
            public List<PlayerBTeamProf> players { get; set; }
        }

        /// <summary>
        /// Value and the error fields are independent properties. Nothing here ties ProcessResult
        /// to whether Value is set.
        /// </summary>
        public class RootBTeamProf
        {
            public ValueBTeamProf Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
