/*
 * Declares the kinds of menu entry as an enum, and a plain entry class with a numeric Id, a Title
 * and an Icon.
 */
namespace jalraren.Models
{
    /// <summary>
    /// The members take the default values 0 (Lives) through 9 (News), so reordering them changes
    /// the number behind each one.
    /// </summary>
    public enum MenuItemType
    {
        Lives,
        Authors,
        SoccerStandings,
        BasketballStandings,
        Help,
        Privacy,
        About,
        Contact,
        Languages,
        News
    }

    public class HomeMenuItem
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }
    }
}
