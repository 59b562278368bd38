namespace jalraren.Models
{
    /// <summary>
    /// One row of a basketball match's period table: the team and its points in quarters 1 to 4.
    /// </summary>
    public class BasicPeriodClass
    {
        public string teamName { get; set; }
        public string FPeriod { get; set; }
        public string SPeriod { get; set; }
        public string TPeriod { get; set; }
        public string FoPeriod { get; set; }
    }
}
