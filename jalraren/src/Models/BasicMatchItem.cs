namespace jalraren.Models
{
    /// <summary>
    /// A match row of a plain (ungrouped) match list.
    /// </summary>
    public class BasicMatchItem
    {
        public string Id { get; set; }
        public string LeagueId { get; set; }
        public string LeagueName { get; set; }
        public string HomeTeam { get; set; }
        public string HomeTeamId { get; set; }
        public string AwayTeam { get; set; }
        public string AwayTeamId { get; set; }
        public string ScoreHome { get; set; }
        public string ScoreAway { get; set; }
        public string MatchTime { get; set; }
        public string IsStatus { get; set; }
    }
}

namespace jalraren.Models.LiveSummariesItem
{
    /// <summary>
    /// The daily and live summaries feed: the same shape as a team's summaries.
    /// </summary>
    public class RootLiveSummaries : BasketballTeamSummariesModel.RootBasketballTeamSummaries
    {
    }
}
