/*
 * Holds one player's entry in a ranked statistics list and turns raw feed values into display text
 * when they are assigned. Three setters transform their input: statistic type keys become short
 * labels, a colon-separated identifier becomes an image address, and a comma-separated name is
 * reordered. The getters return only the stored result, so the raw inputs are not kept.
 */
namespace jalraren.Models
{
    public class PlayerStatistics
    {
        private string name1;
        private string name2;
        private string id;
        private string name;

        public string Rank { get; set; }

        public string Statistcs1 { get; set; }

        public string Statistcs2 { get; set; }

        /// <summary>
        /// Stores a short label instead of the key it receives: "goals" becomes "G",
        /// "yellow_red_cards" becomes "S/K", and "own_goals" takes the KK_KENDI_KALESINE resource
        /// string. Matching is exact and case-sensitive, so "Goals" falls to the default case.
        /// </summary>
        public string Statisticsname1
        {
            get { return name1; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    switch (value)
                    {
                        case "goals":
                            name1 = "G";
                            break;
                        case "assists":
                            name1 = "A";
                            break;
                        case "red_cards":
                            name1 = "K";
                            break;
                        case "own_goals":
                            name1 = Resources.AppResources.KK_KENDI_KALESINE;
                            break;
                        case "yellow_red_cards":
                            name1 = "S/K";
                            break;
                        case "yellow_cards":
                            name1 = "S";
                            break;
                        // An unknown key is handled like null, empty or whitespace input: the
                        // setter stores an empty string, not null.
                        default:
                            name1 = "";
                            break;
                    }
                }
                else
                {
                    name1 = "";
                }
            }
        }

        /// <summary>
        /// Uses the same key-to-label table as Statisticsname1 but writes name2. A label added to
        /// one switch must also be added to the other, or the two columns will disagree.
        /// </summary>
        public string Statisticsname2
        {
            get { return name2; }
            set 
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    switch (value)
                    {
                        case "goals":
                            name2 = "G";
                            break;
                        case "assists":
                            name2 = "A";
                            break;
                        case "red_cards":
                            name2 = "K";
                            break;
                        case "own_goals":
                            name2 = Resources.AppResources.KK_KENDI_KALESINE;
                            break;
                        case "yellow_red_cards":
                            name2 = "S/K";
                            break;
                        case "yellow_cards":
                            name2 = "S";
                            break;
                        default:
                            name2 = "";
                            break;
                    }
                }
                else
                {
                    name2 = "";
                }
            }
        }

        public bool Statistics2visible { get; set; }

        public string PlayerId { get; set; }
        /// <summary>
        /// Keeps only the third colon-separated segment of the value and embeds it in a fixed image
        /// address pattern. For "a:b:123" the segment is "123". A value with fewer than three
        /// segments makes data[2] throw IndexOutOfRangeException.
        /// </summary>
        public string Id {
            get { return id; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    string[] data = value.Split(':');
                    id = "https://images.example/images/Soccer/Players/image_" + data[2] + ".png";
                }
                else
                {
                    id = "";
                }
            }
        }

        public string Name {
            get { return name; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Treats the input as "Last,First", so "Smith,John" becomes "John Smith".
                    // Parts are not trimmed, so "Smith, John" gives " John Smith". Any parts after
                    // the second are dropped.
                    string[] data = value.Split(',');
                    if (data.Length > 1)
                    {
                        name = data[1] + " " + data[0];
                    }
                    else
                    {
                        name = data[0];
                    }
                }
                else
                {
                    name = "";
                }
            }
        }
    }
}
