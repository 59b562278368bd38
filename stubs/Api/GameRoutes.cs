// The backend stand-in's prediction game: this week's bulletin, the members' saved and played games (seeded
// from data/games.json, then kept in memory and changed by PlayGame), the game weeks and their winners, the
// awards, the game rules, the terms answer, the coin packages and card ranges, and the card payment, which is
// always refused: no coins are sold here, so a balance only grows by a test's own call. (The server clock the
// game pages check picks against, Helper/GetDateTime, is served by SimulationRoutes.)
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public class GameEntry
    {
        public int Id;
        public int UserId;
        public string GameName;
        /// <summary>1 played (one coin), 2 saved.</summary>
        public byte GameType;
        public DateTime GameDate;
        /// <summary>Fixture id and pick: 1 home, 0 draw, 2 away.</summary>
        public List<(int MatchId, int Choice)> Picks;
    }

    public static class GameRoutes
    {
        /// <summary>The fewest right picks the winners page lists (its buttons are 10, 9 and 8): a played game with this many wins.</summary>
        const int WinningCount = 8;

        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();
            var accounts = app.Services.GetRequiredService<Accounts>();
            var bins = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "game-bins.json")));
            var games = data.Games.Select(g => new GameEntry
            {
                Id = (int)g["Id"],
                UserId = (int)g["user"],
                GameName = (string)g["GameName"],
                GameType = (byte)(int)g["GameType"],
                GameDate = data.Anchor.AddDays(-(int)g["daysAgo"]),
                Picks = g["picks"].Select(p => ((int)p[0], (int)p[1])).ToList(),
            }).ToList();
            int nextGame = games.Max(g => g.Id) + 1;

            // A game week runs Monday-like from three days before the data's start day to three days after,
            // and so on back and forth by seven days; index 0 is the week of the data's start.
            int WeekIndex(DateTime time) => (int)Math.Floor(((time.Date - data.Anchor.Date).Days + 3) / 7.0);
            DateTime WeekStart(int index) => data.Anchor.Date.AddDays(index * 7 - 3);
            var gameFixtures = data.Fixtures.Where(f => f.Game).ToList();
            int firstWeek = gameFixtures.Min(f => WeekIndex(data.KickOff(f)));

            // 1, 0 or 2 once the match has ended, else null.
            int? Result(int matchId)
            {
                var s = data.State(data.Fixture(matchId));
                return s.Status != "ended" ? null : s.Home > s.Away ? 1 : s.Away > s.Home ? 2 : 0;
            }
            bool Started(int matchId) => data.State(data.Fixture(matchId)).Status != "not_started";
            int Right(GameEntry g) => g.Picks.Count(p => Result(p.MatchId) == p.Choice);
            bool Decided(GameEntry g) => g.GameType == 1 && g.Picks.All(p => Result(p.MatchId) != null);
            // Played: pending until every match ended, then won or lost; saved: pending until its first
            // match starts, then cancelled (it can no longer be played).
            int Status(GameEntry g) => g.GameType == 2 ? (g.Picks.Any(p => Started(p.MatchId)) ? 4 : 1)
                                     : !Decided(g) ? 1 : Right(g) >= WinningCount ? 2 : 3;
            DateTime FirstKickOff(GameEntry g) => g.Picks.Min(p => data.KickOff(data.Fixture(p.MatchId)));
            string MatchName(Fixture f) => DataSet.Text(data.Team(f.Home).Name, "en") + " - " + DataSet.Text(data.Team(f.Away).Name, "en");

            object Game(GameEntry g) => new
            {
                UserGameId = g.Id,
                g.GameName,
                g.GameType,
                Status = Status(g),
                g.GameDate,
                MatchCount = g.Picks.Count,
                EndedMatchCount = g.Picks.Count(p => Result(p.MatchId) != null),
            };
            List<object> Matches(GameEntry g) => g.Picks.Select(p => (p, f: data.Fixture(p.MatchId)))
                .OrderBy(x => data.KickOff(x.f))
                .Select(x =>
                {
                    var result = Result(x.f.Id);
                    return (object)new
                    {
                        MatchId = x.f.Id,
                        MatchName = MatchName(x.f),
                        MatchDate = data.KickOff(x.f),
                        x.p.Choice,
                        Result = result,
                        Status = result == null ? 1 : result == x.p.Choice ? 2 : 3,
                    };
                }).ToList();
            // Decided played games whose first match falls in [from, to], by user and right picks.
            List<object> Winners(DateTime? from, DateTime? to) => games
                .Where(g => Decided(g) && (from == null || (FirstKickOff(g) >= from && FirstKickOff(g) < to.Value.AddDays(1))))
                .GroupBy(g => (g.UserId, Right: Right(g)))
                .OrderByDescending(x => x.Key.Right).ThenByDescending(x => x.Count())
                .Select(x => (object)new
                {
                    x.Key.UserId,
                    accounts.Users.First(u => u.Id == x.Key.UserId).UserName,
                    SuccessfulMatchCount = x.Key.Right,
                    WinCount = x.Count(),
                }).ToList();
            IResult Denied() => ApiServer.Denied(401);
            IResult Refused(string code, string message) => ApiServer.Envelope(null, code, message, 400);

            // This week's game matches that have not started, by the server's clock.
            app.MapGet("/api/Game/GetBulletinMatches", (HttpRequest request) =>
            {
                if (accounts.UserOf(request) == null)
                {
                    return Denied();
                }
                var week = WeekIndex(data.Clock());
                return ApiServer.Envelope(gameFixtures.Where(f => WeekIndex(data.KickOff(f)) == week && !Started(f.Id))
                    .OrderBy(f => data.KickOff(f)).ThenBy(f => f.Id)
                    .Select(f => new { Id = f.Id, EventId = "sr:sport_event:" + f.Id, MatchName = MatchName(f), MatchDate = data.KickOff(f) })
                    .ToList());
            });

            // Saves (GameType 2) or plays (GameType 1, one coin) picks for this week's matches; with a GameId,
            // plays that saved game. Refusals answer 400 with the reason.
            app.MapPost("/api/Game/PlayGame", async (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                if (user == null)
                {
                    return Denied();
                }
                JObject body;
                try
                {
                    body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                }
                catch (Exception)
                {
                    return Refused("BAD_REQUEST", "The game could not be read.");
                }
                var type = (int?)body["GameType"] ?? 0;
                var gameId = (int?)body["GameId"] ?? 0;
                var picks = (body["Matches"] as JArray ?? new JArray()).Select(m => ((int?)m["MatchId"] ?? 0, (int?)m["Choice"] ?? -1)).ToList();
                lock (accounts.Lock)
                {
                    var week = WeekIndex(data.Clock());
                    var saved = gameId == 0 ? null : games.FirstOrDefault(g => g.Id == gameId && g.UserId == user.Id && g.GameType == 2);
                    if (type != 1 && type != 2 || (gameId != 0 && (saved == null || type != 1)))
                    {
                        return Refused("BAD_REQUEST", "This game cannot be played.");
                    }
                    if (picks.Count == 0 || picks.Select(p => p.Item1).Distinct().Count() != picks.Count
                        || picks.Any(p => p.Item2 < 0 || p.Item2 > 2 || !gameFixtures.Any(f => f.Id == p.Item1 && WeekIndex(data.KickOff(f)) == week)))
                    {
                        return Refused("INVALID_PICKS", "Every pick must be 1, X or 2 for a match of this week's bulletin.");
                    }
                    if (picks.Any(p => Started(p.Item1)))
                    {
                        return Refused("MATCH_STARTED", "Picks are closed for a match that has already started.");
                    }
                    if (type == 1 && user.Amount < 1)
                    {
                        return Refused("NO_BALANCE", "Your balance is not enough to play. You can save your picks and play them later.");
                    }
                    var now = data.Clock();
                    var game = saved ?? new GameEntry { Id = nextGame++, UserId = user.Id, GameName = "Hafta " + (games.Count + 1) };
                    game.GameType = (byte)type;
                    game.GameDate = now;
                    game.Picks = picks;
                    if (saved == null)
                    {
                        games.Add(game);
                    }
                    if (type == 1)
                    {
                        accounts.AddBalance(user, 1, -1, now);
                    }
                    return ApiServer.Envelope(game.Picks.Select(p => data.Fixture(p.Item1))
                        .Select(f => new { Id = f.Id, EventId = "sr:sport_event:" + f.Id, MatchName = MatchName(f), MatchDate = data.KickOff(f) }).ToList());
                }
            });

            app.MapGet("/api/Game/GetUserGames", (int? userId, HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                if (user == null || (userId > 0 && userId != user.Id))
                {
                    return Denied();
                }
                lock (accounts.Lock)
                {
                    return ApiServer.Envelope(games.Where(g => g.UserId == user.Id).OrderByDescending(g => g.GameDate).Select(Game).ToList());
                }
            });

            app.MapGet("/api/Game/GetUserGameMatches", (int? gameId, HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                if (user == null)
                {
                    return Denied();
                }
                lock (accounts.Lock)
                {
                    var game = games.FirstOrDefault(g => g.Id == gameId && g.UserId == user.Id);
                    return game == null ? ApiServer.Envelope(null, "NOT_FOUND", "Game not found.") : ApiServer.Envelope(Matches(game));
                }
            });

            // Any member's played game, as the winners' lists show it.
            app.MapGet("/api/Game/GetUserGameMatchesPublic", (int? gameId, HttpRequest request) =>
            {
                if (accounts.UserOf(request) == null)
                {
                    return Denied();
                }
                lock (accounts.Lock)
                {
                    var game = games.FirstOrDefault(g => g.Id == gameId && g.GameType == 1);
                    return game == null ? ApiServer.Envelope(null, "NOT_FOUND", "Game not found.") : ApiServer.Envelope(Matches(game));
                }
            });

            // The game weeks whose matches have all ended, newest first.
            app.MapGet("/api/General/GetWeeks", () =>
            {
                var ended = gameFixtures.GroupBy(f => WeekIndex(data.KickOff(f)))
                    .Where(w => w.All(f => data.State(f).Status == "ended"))
                    .OrderByDescending(w => w.Key)
                    .Select(w => new { WeekNumber = w.Key - firstWeek + 1, StartDate = WeekStart(w.Key), EndDate = WeekStart(w.Key).AddDays(6) })
                    .ToList();
                return ApiServer.Envelope(ended);
            });

            app.MapGet("/api/Game/GetBestGamersByDate", (string startDate, string endDate, HttpRequest request) =>
            {
                if (accounts.UserOf(request) == null)
                {
                    return Denied();
                }
                if (!DataSet.TryDay(startDate, out var from) || !DataSet.TryDay(endDate, out var to))
                {
                    return ApiServer.Envelope(null, "BAD_REQUEST", "StartDate and EndDate are yyyy-MM-dd.");
                }
                lock (accounts.Lock)
                {
                    return ApiServer.Envelope(Winners(from, to));
                }
            });

            app.MapGet("/api/Game/GetBestGamersAllTime", (HttpRequest request) =>
            {
                if (accounts.UserOf(request) == null)
                {
                    return Denied();
                }
                lock (accounts.Lock)
                {
                    return ApiServer.Envelope(Winners(null, null));
                }
            });

            // One member's decided games with that many right picks: all time, or in a date range.
            IResult BestGames(HttpRequest request, int? userId, int? count, DateTime? from, DateTime? to)
            {
                if (accounts.UserOf(request) == null)
                {
                    return Denied();
                }
                lock (accounts.Lock)
                {
                    return ApiServer.Envelope(games.Where(g => g.UserId == userId && Decided(g) && Right(g) == count
                                                               && (from == null || (FirstKickOff(g) >= from && FirstKickOff(g) < to.Value.AddDays(1))))
                        .OrderByDescending(g => g.GameDate).Select(Game).ToList());
                }
            }

            app.MapGet("/api/Game/GetBestGamesByUserId", (int? userId, int? successfulMatchCount, HttpRequest request) =>
                BestGames(request, userId, successfulMatchCount, null, null));

            app.MapGet("/api/Game/GetBestGamesByDateAndUserId", (int? userId, int? successfulMatchCount, string startDate, string endDate, HttpRequest request) =>
                !DataSet.TryDay(startDate, out var from) || !DataSet.TryDay(endDate, out var to)
                    ? ApiServer.Envelope(null, "BAD_REQUEST", "StartDate and EndDate are yyyy-MM-dd.")
                    : BestGames(request, userId, successfulMatchCount, from, to));

            app.MapPost("/api/Game/AcceptGameTerm", async (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                if (user == null)
                {
                    return Denied();
                }
                var body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                lock (accounts.Lock)
                {
                    user.TermsAccepted = (bool?)body["Accepted"] ?? false;
                    user.TermsDate = data.Clock();
                    return ApiServer.Envelope(new { Id = user.Id, UserId = user.Id, Accepted = user.TermsAccepted.Value, ProcessDate = user.TermsDate });
                }
            });

            app.MapGet("/api/GameAwards", () => ApiServer.Envelope(data.Content["awards"].Select(a => new
            {
                AwardHeader = (string)a["Name"],
                AwardSubHeader = (string)a["Description"],
                AwardPicture = (string)a["Image"],
                Sort = (int)a["Rank"],
            }).OrderBy(a => a.Sort).ToList()));

            app.MapGet("/api/Sss/Rules/{lang}", (string lang) =>
            {
                var rules = DataSet.Text(data.Content["rules"], lang);
                return ApiServer.Envelope(rules.Select((r, i) => new
                {
                    RuleName = (string)r[0],
                    RuleDetail = (string)r[1],
                    Sort = i + 1,
                    CreateDate = data.Anchor.Date,
                    IsActive = true,
                }).ToList());
            });

            app.MapGet("/api/Balance/GetGamePacks", () => ApiServer.Envelope(data.Content["packages"].Select(p => new
            {
                OfferId = (string)p["OfferId"],
                OfferName = (string)p["OfferName"],
                OfferPrice = (decimal)p["OfferPrice"],
                Coin = (int)p["coins"],
            }).ToList()));

            app.MapGet("/api/Balance/GetBinList", () => ApiServer.Json(bins));

            // The card payment of a coin package: checked, then refused, with or without 3-D Secure.
            app.MapPost("/Payment/Pay", async (HttpRequest request) =>
            {
                var user = accounts.UserOf(request);
                if (user == null)
                {
                    return Denied();
                }
                var body = JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
                var payment = body["Payment"] ?? new JObject();
                var pack = data.Content["packages"].FirstOrDefault(p => (string)p["OfferId"] == (string)payment["PackageId"]);
                if (pack == null)
                {
                    return ApiServer.Envelope(null, "BAD_REQUEST", "This package is not on sale.");
                }
                return ApiServer.Envelope(null, "PAYMENT_REFUSED", (int?)payment["PaymentType"] == 2
                    ? "The 3-D Secure payment was refused by the bank. No coins were added."
                    : "The card payment was refused by the bank. No coins were added.");
            });
        }
    }
}
