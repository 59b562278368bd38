namespace jalraren.Models.BasketballEventSummary
{
    /// <summary>
    /// The answer of BasketballV2/EventSummary: one match summary (fixture, status with period
    /// scores, team and player statistics) in the shape of BasketballTeamSummariesModel.Summary.
    /// </summary>
    public class RootBasketballEventSummary
    {
        public BasketballTeamSummariesModel.Summary Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
