namespace jalraren.Models.LeagueGroups
{
    /// <summary>
    /// One choice of a picker (a league group, a game week ...).
    /// </summary>
    public class CboViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
