/*
 * Plain holder for a favourite team's id, name and logo address.
 */
namespace jalraren.Models
{
    public class MyFavTeam
    {
        public string TeamId { get; set; }
        public string TeamName { get; set; }
        public string LogoUrl { get; set; }
    }
}
