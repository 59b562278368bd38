// The backend stand-in's editors' coupons and members' top lists: an editor's coupons of one day, one coupon with
// its matches, and the MostLists lists (today's and yesterday's; members only), from data/coupons.json and
// data/toplists.json, each pick judged against its fixture's state at the moment of the request.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class EditorsRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();
            var accounts = app.Services.GetRequiredService<Accounts>();

            app.MapGet("/api/Combo/CombosByAuthor", (int authorId, string date) =>
            {
                var day = data.Day(date);
                var author = data.Authors.FirstOrDefault(a => (int)a["UserId"] == authorId);
                return ApiServer.Envelope(data.Coupons.Where(c => (int)c["author"] == authorId && data.Anchor.Date.AddDays((int)c["day"]) == day)
                    .OrderByDescending(c => (string)c["time"])
                    .Select(c => new
                    {
                        Id = (int)c["Id"],
                        CouponType = CouponType(data, c),
                        Status = Status(c["matches"].Select(m => Result(data, m, "tipText"))),
                        CouponTitle = (string)c["CouponTitle"],
                        CouponText = (string)c["CouponText"],
                        TotalOdds = HomeRoutes.TotalOdds(c),
                        AuthorPhoto = (string)author?["ProfilePhoto"],
                    }).ToList());
            });

            app.MapGet("/api/Combo/CombobyId", (int couponId, string languageId) =>
            {
                var c = data.Coupons.FirstOrDefault(x => (int)x["Id"] == couponId);
                if (c == null)
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No coupon with this id.");
                }
                var author = data.Authors.First(a => (int)a["UserId"] == (int)c["author"]);
                var matches = c["matches"].Select((m, i) =>
                {
                    var f = data.Fixture((int)m["fixture"]);
                    var league = data.League(f.LeagueId);
                    return new
                    {
                        SeasonId = "sr:season:" + league.Id,
                        IddaaId = f.IddaaCode ?? "",
                        Status = Result(data, m, "tipText").ToString(),
                        Id = (int)c["Id"] * 10 + i + 1,
                        MatchType = f.Sport == "basketball" ? 2 : 1,
                        LeagueName = DataSet.Text(league.Name, languageId),
                        LeagueId = league.Id.ToString(),
                        MatchId = f.Id.ToString(),
                        HomeTeam = DataSet.Text(data.Team(f.Home).Name, languageId),
                        AwayTeam = DataSet.Text(data.Team(f.Away).Name, languageId),
                        MatchTime = data.KickOff(f),
                        TipText = (string)m["tipText"],
                        TipType = (int)m["tipType"],
                        TipOdd = (string)m["odd"],
                        IsActive = true,
                    };
                }).ToList();
                return ApiServer.Envelope(new
                {
                    Id = (string)c["Id"],
                    CouponType = CouponType(data, c).ToString(),
                    CouponTitle = (string)c["CouponTitle"],
                    CouponId = (string)c["Id"],
                    AuthorName = (string)author["FullName"],
                    AuthorId = (string)author["UserId"],
                    AuthorPhoto = (string)author["ProfilePhoto"],
                    CouponText = (string)c["CouponText"],
                    Matches = matches,
                    CreateDate = data.Anchor.Date.AddDays((int)c["day"]) + TimeSpan.Parse((string)c["time"]),
                    TotalOdds = HomeRoutes.TotalOdds(c),
                    Status = Status(matches.Select(m => int.Parse(m.Status))),
                });
            });

            // MostLists/{List}/{lang} is today's list, MostLists/Last{List}/{lang} yesterday's.
            app.MapGet("/api/MostLists/{list}/{lang}", (string list, string lang, HttpRequest request) =>
            {
                if (accounts.UserOf(request) == null)
                {
                    return ApiServer.Denied();
                }
                var last = list.StartsWith("Last") && list.Length > 4;
                var name = last ? list.Substring(4) : list;
                return ApiServer.Envelope(new
                {
                    TopList = data.TopLists.Where(t => (string)t["list"] == name && (int)t["day"] == (last ? -1 : 0)).Select(t =>
                    {
                        var f = data.Fixture((int)t["fixture"]);
                        var league = data.League(f.LeagueId);
                        var s = data.State(f);
                        return new
                        {
                            Id = (int)t["Id"],
                            Type = 1,
                            LeagueId = league.Flag,
                            SeasonId = "sr:season:" + league.Id,
                            IddaaId = f.IddaaCode ?? "",
                            LeagueName = DataSet.Text(league.Name, lang),
                            MatchId = f.Id.ToString(),
                            HomeName = DataSet.Text(data.Team(f.Home).Name, lang),
                            Score = s.Status == "not_started" ? "" : s.Home + " - " + s.Away,
                            HomeCode = f.Home.ToString(),
                            AwayName = DataSet.Text(data.Team(f.Away).Name, lang),
                            AwayCode = f.Away.ToString(),
                            MatchDate = s.KickOff.ToString("yyyy-MM-ddTHH:mm:ss"),
                            MatchOdd = (string)t["MatchOdd"],
                            MatchTip = (string)t["MatchTip"],
                            Status = Result(data, t, "MatchTip").ToString(),
                            WonPercent = (string)t["WonPercent"],
                            BetPrice = (string)t["BetPrice"],
                            CreateDate = data.Anchor.Date.AddDays((int)t["day"]),
                            IsActive = true,
                        };
                    }).ToList(),
                });
            });
        }

        /// <summary>1 football, 2 basketball (a coupon of basketball matches only).</summary>
        static int CouponType(DataSet data, JToken coupon)
        {
            return coupon["matches"].All(m => data.Fixture((int)m["fixture"]).Sport == "basketball") ? 2 : 1;
        }

        /// <summary>A coupon is lost (3) with one lost pick, won (2) with all won, else pending (1).</summary>
        static int Status(IEnumerable<int> results)
        {
            var list = results.ToList();
            return list.Contains(3) ? 3 : list.All(r => r == 2) ? 2 : 1;
        }

        /// <summary>
        /// A pick's result: 1 until its match has ended, then 2 won or 3 lost. Picks: "MS 1/X/2" (full time),
        /// "İY 1/X/2" (half time), "N.5 Üst/Alt" (total over/under), "KG Var/Yok" (both teams score).
        /// </summary>
        static int Result(DataSet data, JToken pick, string field)
        {
            var s = data.State(data.Fixture((int)pick["fixture"]));
            if (s.Status != "ended")
            {
                return 1;
            }
            var tip = ((string)pick[field]).Split(' ');
            int Side(int home, int away) => home > away ? 1 : home < away ? 2 : 0;
            bool won;
            switch (tip[0])
            {
                case "MS":
                    won = Side(s.Home, s.Away) == (tip[1] == "X" ? 0 : int.Parse(tip[1]));
                    break;
                case "İY":
                    won = Side(s.HomeHalf, s.AwayHalf) == (tip[1] == "X" ? 0 : int.Parse(tip[1]));
                    break;
                case "KG":
                    won = (s.Home > 0 && s.Away > 0) == (tip[1] == "Var");
                    break;
                default:
                    won = (s.Home + s.Away > double.Parse(tip[0], CultureInfo.InvariantCulture)) == (tip[1] == "Üst");
                    break;
            }
            return won ? 2 : 3;
        }
    }
}
