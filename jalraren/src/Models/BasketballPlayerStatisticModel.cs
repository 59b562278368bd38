namespace jalraren.Models
{
    public class BasketballPlayerStatisticModel
    {
        /// <summary>
        /// One box-score row: minutes, points, rebounds, assists, blocks, steals, turnovers and
        /// fouls, then field goals, threes and free throws as "made/attempted".
        /// </summary>
        public class CustomBPlayerModel
        {
            public string PlayerId { get; set; }
            public string PlayerName { get; set; }
            public string Times { get; set; }
            public string Points { get; set; }
            public string Reb { get; set; }
            public string Ass { get; set; }
            public string Blok { get; set; }
            public string Topc { get; set; }
            public string Topk { get; set; }
            public string Foul { get; set; }
            public string iSayi { get; set; }
            public string uSayi { get; set; }
            public string SerbestA { get; set; }
        }
    }
}
