/*
 * Defines the row types used to show league standings and the nested types that mirror a standings
 * response. RootSeason wraps a Value whose standings hold groups, and each group holds ranked
 * Standing2 rows with competitor, record and points. The display row classes keep every figure as
 * text, apart from Points in the live row. Two of them derive a text color from their
 * OutComeColor. When standing_status is assigned, the shared private StandingIcon helper replaces
 * the short status code with an icon file name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalraren.Models
{
    public class SeasonTables
    {

        /// <summary>
        /// Plain display row in which every column, including ListNum and Points, is a string.
        /// Sorting by these properties orders text, not numbers: "10" sorts before "9".
        /// </summary>
        public class BasicSeasonTable
        {
            public string id { get; set; }
            public string ListNum { get; set; }
            public string Team { get; set; }
            public string Ended { get; set; }
            public string Winned { get; set; }
            public string Drawed { get; set; }
            public string Lossed { get; set; }
            public string Golaed { get; set; }
            public string Eated { get; set; }
            public string Averaged { get; set; }
            public string Points { get; set; }
        }

        /// <summary>
        /// Points is an int here, unlike the string Points of the other row types. Code that copies
        /// between row types must convert it.
        /// </summary>
        public class BasicSeasonDetailTableLive
        {
            public string id { get; set; }
            public string Flag { get; set; }
            public string ListNum { get; set; }
            public string Team { get; set; }
            public string Ended { get; set; }
            public string Winned { get; set; }
            public string Drawed { get; set; }
            public string Lossed { get; set; }
            public string Golaed { get; set; }
            public string Eated { get; set; }
            public string Averaged { get; set; }
            public int Points { get; set; }
            public string itembgcolor { get; set; }
            
        }

        /// <summary>
        /// Display row with flag, background, visibility and outcome fields, whose TextColor
        /// follows OutComeColor.
        /// </summary>
        public class BasicSeasonDetailTableLast
        {
            public string id { get; set; }
            public string Flag { get; set; }
            public string ListNum { get; set; }
            public string Team { get; set; }
            public string Ended { get; set; }
            public string Winned { get; set; }
            public string Drawed { get; set; }
            public string Lossed { get; set; }
            public string Golaed { get; set; }
            public string Eated { get; set; }
            public string Averaged { get; set; }
            public string Points { get; set; }
            public string itembgcolor { get; set; }
            public bool IsVisible { get; set; }

            public string StatusFlag { get; set; }
            public string StatusColor { get; set; }
            public string StatusPoint { get; set; }
            public string OutComeColor { get; set; }
            /// <summary>
            /// Returns black text for the four listed OutComeColor values and white for anything
            /// else, including null. The comparison is exact and case-sensitive: "#F8F8FF" gets
            /// white.
            /// </summary>
            public string TextColor
            {
                get
                {
                    if (OutComeColor == "#f8f8ff" || OutComeColor == "#00000000" || OutComeColor == "#f5f6fa"  || OutComeColor == "#dcdde1")
                    {
                        return "#000000";
                    }
                    else
                    {
                        return "#ffffff";
                    }
                }
            }
        }

        /// <summary>
        /// Carries nearly the same columns as BasicSeasonDetailTableLast but has no IsVisible. Its
        /// TextColor recognizes a shorter color list.
        /// </summary>
        public class BasicSeasonTableLast
        {
            public string StatusFlag { get; set; }
            public string StatusColor { get;set; }
            public string StatusPoint { get; set; }
            public string itembgcolor { get; set; }
            public string id { get; set; }
            public string Flag { get; set; }
            public string ListNum { get; set; }
            public string Team { get; set; }
            public string Ended { get; set; }
            public string Winned { get; set; }
            public string Drawed { get; set; }
            public string Lossed { get; set; }
            public string Golaed { get; set; }
            public string Eated { get; set; }
            public string Averaged { get; set; }
            public string Points { get; set; }
            public string OutComeColor { get; set; }
            /// <summary>
            /// Only two values give black here. "#f5f6fa" and "#dcdde1" give white, though
            /// BasicSeasonDetailTableLast gives them black, so the two classes can color the same
            /// outcome differently.
            /// </summary>
            public string TextColor
            {
                get
                {
                    if (OutComeColor == "#f8f8ff" || OutComeColor == "#00000000")
                    {
                        return "#000000";
                    }
                    else
                    {
                        return "#ffffff";
                    }
                }
            }
        }


        /// <summary>
        /// Response-side competitor, with property names in lowercase snake_case and no mapping
        /// attributes. The names themselves must match the keys used by whichever serializer fills
        /// them.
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

        /// <summary>
        /// One ranked row of a group's table. The record counts, goals and points are ints, so
        /// missing keys read as 0.
        /// </summary>
        public class Standing2
        {
            public int rank { get; set; }

            public int played { get; set; }

            public int win { get; set; }

            public int loss { get; set; }

            public int draw { get; set; }

            public int goals_for { get; set; }

            public int goals_against { get; set; }

            public int goals_diff { get; set; }

            public Competitor competitor { get; set; }

            public int points { get; set; }

            public string current_outcome { get; set; }

            public int change { get; set; }

            private string _standing_status;
            /// <summary>
            /// The setter passes the incoming code through StandingIcon, so the field holds an icon
            /// file name: "G" is stored as "arrowwin.png". Reading the property therefore never
            /// gives back the code, and serializing this object writes the file name.
            /// </summary>
            public string standing_status
            {
                get { return _standing_status; }
                set {
                    _standing_status = StandingIcon(value);
                }
            }
        }

        public class Stage
        {
            public int order { get; set; }
            public string type { get; set; }
            public string phase { get; set; }
            public string start_date { get; set; }
            public string end_date { get; set; }
            public string year { get; set; }
        }

        public class Group
        {
            public string id { get; set; }

            public string name { get; set; }

            public string group_name { get; set; }

            public List<Standing2> standings { get; set; }

            public Stage stage { get; set; }
        }

        /// <summary>
        /// One standings table: its type, tie-break rule, points awarded per win, draw and loss,
        /// the round, and the groups it contains.
        /// </summary>
        public class Standing
        {
            public string tie_break_rule { get; set; }

            public string type { get; set; }

            public List<Group> groups { get; set; }

            public int points_win { get; set; }

            public int points_draw { get; set; }

            public int points_loss { get; set; }

            public int round { get; set; }
        }

        public class ValueSeason
        {
            public DateTime generated_at { get; set; }

            public List<Standing> standings { get; set; }
        }

        /// <summary>
        /// Envelope for the standings reply: Value holds generated_at and the standings list, with
        /// ErrorCode, ErrorMessage and ProcessResult beside it.
        /// </summary>
        public class RootSeason
        {
            public ValueSeason Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

        /// <summary>
        /// Maps a status code to an icon file: "G" to "arrowwin.png", "M" to "arrowloss.png" and
        /// "B" to "linedraw.png". Null, whitespace and any other code return null, for example "g",
        /// because the match is case-sensitive.
        /// </summary>
        private static string StandingIcon(string statusCode)
        {
            string image = null;
            if (string.IsNullOrWhiteSpace(statusCode))
            {
                return image;
            }
            switch (statusCode)
            {
                case "G":
                    image = "arrowwin.png";
                    break;
                case "M":
                    image = "arrowloss.png";
                    break;
                case "B":
                    image = "linedraw.png";
                    break;
            }
            return image;
        }
    }
}
