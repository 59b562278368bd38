// The backend stand-in's match lists (live scores, a day's football and basketball, the bulletin):
// football in the grouped shape the app reads as NewRootGrouped, basketball in the older shape it reads as
// RootGrouped ({Value: {myArray: [league {leagueId, leagueName, srLeagueId, matchmodeldetails}]}}), each
// computed from the data set, the match clock, the requested day and the language.
namespace jalraren.Api
{
    public static class FootballListsRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();

            app.MapGet("/api/SoccerV2/AllEvents/{lang}", (string lang, string date) =>
            {
                var day = data.Day(date);
                return ApiServer.Json(HomeRoutes.Summaries(data, "soccer", lang, (f, s) => s.KickOff.Date == day));
            });

            // The app writes the language straight after the name, with no slash: LiveSummariesen.
            app.MapGet("/api/NBasketball/LiveSummaries{lang}", (string lang) =>
                ApiServer.Envelope(new { myArray = BasketballLeagues(data, lang, (f, s) => s.Status == "live") }));

            // Two names for one list: a day's basketball.
            foreach (var path in new[] { "/api/DailyV2/MBDailySummaries/{lang}", "/api/BasketballV2/BasketballAllEvents/{lang}" })
            {
                app.MapGet(path, (string lang, string date) =>
                {
                    var day = data.Day(date);
                    return ApiServer.Envelope(new { myArray = BasketballLeagues(data, lang, (f, s) => s.KickOff.Date == day) });
                });
            }
        }

        /// <summary>
        /// The basketball matches that pass <paramref name="filter"/>, grouped by league, as the app reads
        /// RootGrouped's Value.myArray.
        /// </summary>
        public static List<object> BasketballLeagues(DataSet data, string lang, Func<Fixture, MatchState, bool> filter)
        {
            var groups = new List<object>();
            foreach (var league in data.Leagues.Where(l => l.Sport == "basketball"))
            {
                var matches = data.Fixtures.Where(f => f.LeagueId == league.Id)
                    .Select(f => (f, s: data.State(f)))
                    .Where(x => filter(x.f, x.s))
                    .OrderBy(x => x.s.KickOff).ThenBy(x => x.f.Id)
                    .Select(x =>
                    {
                        var started = x.s.Status != "not_started";
                        return new
                        {
                            eventId = "sr:sport_event:" + x.f.Id,
                            leagueId = league.Flag,
                            homeId = "sr:competitor:" + x.f.Home,
                            awayId = "sr:competitor:" + x.f.Away,
                            homeName = DataSet.Text(data.Team(x.f.Home).Name, lang),
                            awayName = DataSet.Text(data.Team(x.f.Away).Name, lang),
                            scoreHome = started ? x.s.Home.ToString() : "",
                            scoreAway = started ? x.s.Away.ToString() : "",
                            status = x.s.Status,
                            time = x.s.Status == "live" ? x.s.Minute : x.s.KickOff.ToString("HH:mm"),
                            isIddaaLive = x.f.LiveOdds && x.s.Status != "ended" ? "canligorusme.png" : "",
                            isIddaa = string.IsNullOrEmpty(x.f.IddaaCode) ? "" : "miniddaa.png",
                            IddaaId = x.f.IddaaCode ?? "",
                            statistic = started ? "YES" : "NO",
                        };
                    })
                    .ToList();
                if (matches.Count > 0)
                {
                    groups.Add(new { leagueId = league.Flag, leagueName = DataSet.Text(league.Name, lang), srLeagueId = "sr:season:" + league.Id, matchmodeldetails = matches });
                }
            }
            return groups;
        }
    }
}
