// The backend stand-in's home-screen answers: slider, version, game switch, live and daily summaries, banners,
// news, promotions and editors, each computed from the data set and the request.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class HomeRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();

            app.MapGet("/api/Helper/GetMobileSlider/{lang}", (string lang, HttpRequest request) => ApiServer.Json(Slides(data, lang, request)));

            app.MapGet("/Version/{file}", (string file) =>
            {
                var v = data.Content["version"];
                return file.StartsWith("appversion") && file.EndsWith(".json")
                    ? ApiServer.Json(new { IosVersion = (string)v["IosVersion"], AndroidVersion = (string)v["AndroidVersion"], Message = (string)DataSet.Text(v["Message"], "en") })
                    : Results.NotFound();
            });

            app.MapGet("/api/General/GamePlayable", () => Setting(data, "GamePlayable"));

            app.MapGet("/api/SoccerV2/LivesummariesV2/{lang}", (string lang) => ApiServer.Json(Summaries(data, "soccer", lang, (f, s) => s.Status == "live")));

            app.MapGet("/api/SoccerV2/DailySummariesV2/{lang}", (string lang, string date) =>
            {
                var day = data.Day(date);
                return ApiServer.Json(Summaries(data, "soccer", lang, (f, s) => s.KickOff.Date == day));
            });

            app.MapGet("/api/Adversite/GetAdversite", (string tag, HttpRequest request) =>
            {
                var ad = data.Ads.FirstOrDefault(a => string.Equals((string)a["tag"], tag, StringComparison.OrdinalIgnoreCase));
                if (ad == null)
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No banner for this place.");
                }
                return ApiServer.Envelope(new
                {
                    Id = data.Ads.IndexOf(ad) + 1,
                    AdPlace = (string)ad["tag"],
                    AdInner = "https://" + ApiServer.ImageHost(request) + "/images/Banners/" + (string)ad["AdInner"],
                    AdBgType = (int)ad["AdBgType"],
                    AdBgColor1 = (string)ad["AdBgColor1"],
                    AdBgColor2 = (string)ad["AdBgColor2"],
                    AdType = (int)ad["AdType"],
                    AdLink = (string)ad["AdLink"],
                });
            });

            app.MapGet("/api/News/Type/{type:int}", (int type) =>
                ApiServer.Envelope(new { NewsList = data.News.Where(n => (int)n["NewsType"] == type).OrderBy(n => (int)n["hoursAgo"]).Select(n => News(data, n)).ToList() }));

            app.MapGet("/api/News/{id:int}", (int id) =>
            {
                var n = data.News.FirstOrDefault(x => (int)x["Id"] == id);
                return n == null ? ApiServer.Envelope(null, "NOT_FOUND", "News not found.") : ApiServer.Envelope(News(data, n));
            });

            app.MapGet("/api/AppPromotions/{lang}", (string lang, HttpRequest request) =>
            {
                var l = DataSet.Lang(lang);
                var folder = data.Content["promotions"][l] != null ? l : "en";
                return ApiServer.Envelope(data.Content["promotions"][folder].Select(p => new
                {
                    Name = (string)p[0],
                    FilePath = "https://" + ApiServer.ImageHost(request) + "/images/Promotions/" + folder + "/" + (int)p[1] + ".jpg",
                    Sort = (int)p[1],
                }).ToList());
            });

            app.MapGet("/api/Combo/Authors", () => ApiServer.Envelope(new
            {
                RootAuthorsing = data.Authors.Select(a => new
                {
                    Id = (int)a["Id"],
                    UserId = (int)a["UserId"],
                    AuthorBio = (string)a["AuthorBio"],
                    ProfilePhoto = (string)a["ProfilePhoto"],
                    FullName = (string)a["FullName"],
                    CreateDate = data.Anchor.Date.AddDays(-(int)a["daysAgo"]),
                    IsActive = true,
                }).ToList(),
            }));
        }

        static IResult Setting(DataSet data, string name)
        {
            var s = data.Content["settings"].First(x => (string)x["SettingName"] == name);
            return ApiServer.Envelope(new { Id = (int)s["Id"], SettingName = name, SettingValue = (string)s["SettingValue"], IsActive = true });
        }

        static object News(DataSet data, JToken n)
        {
            return new
            {
                Id = (int)n["Id"],
                NewsType = (int)n["NewsType"],
                NewsHeader = (string)n["NewsHeader"],
                NewsMainBanner = (string)n["NewsMainBanner"],
                NewsSubBanner = (string)n["NewsSubBanner"],
                NewsStatus = (int)n["NewsStatus"],
                NewsCreateDate = data.Anchor.AddHours(-(int)n["hoursAgo"]),
                NewsDetail = (string)n["NewsDetail"],
            };
        }

        /// <summary>One slide of each type the home dispatcher knows; match and coupon slides take their parameters from the data.</summary>
        static List<object> Slides(DataSet data, string lang, HttpRequest request)
        {
            var l = DataSet.Lang(lang);
            var result = new List<object>();
            foreach (var s in data.Slides)
            {
                string[] parameters;
                if (s["fixture"] != null)
                {
                    var f = data.Fixture((int)s["fixture"]);
                    parameters = new[] { f.Id.ToString(), f.IddaaCode ?? "" };
                }
                else if (s["coupon"] != null)
                {
                    var c = data.Coupons.First(x => (int)x["Id"] == (int)s["coupon"]);
                    var author = data.Authors.First(a => (int)a["UserId"] == (int)c["author"]);
                    parameters = new[] { (string)c["Id"], (string)c["CouponText"], (string)c["CouponTitle"], TotalOdds(c), (string)author["ProfilePhoto"] };
                }
                else
                {
                    parameters = s["params"]?.ToObject<string[]>() ?? new string[0];
                }
                result.Add(new
                {
                    Type = (string)s["Type"],
                    ParameterArray = parameters,
                    Language = l,
                    ImageUrl = "https://" + ApiServer.ImageHost(request) + "/images/Slider/" + l + "/" + (string)s["image"] + ".jpg",
                    Sort = (int)s["Sort"],
                });
            }
            return result;
        }

        /// <summary>The product of a coupon's odds, as the coupon lists print it.</summary>
        public static string TotalOdds(JToken coupon)
        {
            var total = coupon["matches"].Aggregate(1.0, (t, m) => t * double.Parse((string)m["odd"], CultureInfo.InvariantCulture));
            return total.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The matches of one sport that pass <paramref name="filter"/>, grouped by league in the data's
        /// league order, in the list shape the app reads (NewRootGrouped).
        /// </summary>
        public static object Summaries(DataSet data, string sport, string lang, Func<Fixture, MatchState, bool> filter)
        {
            var groups = new List<object>();
            foreach (var league in data.Leagues.Where(l => l.Sport == sport))
            {
                var matches = data.Fixtures.Where(f => f.LeagueId == league.Id)
                    .Select(f => (f, s: data.State(f)))
                    .Where(x => filter(x.f, x.s))
                    .OrderBy(x => x.s.KickOff).ThenBy(x => x.f.Id)
                    .Select(x => Summary(data, league, x.f, x.s, lang))
                    .ToList();
                if (matches.Count > 0)
                {
                    groups.Add(new { LeagueName = DataSet.Text(league.Name, lang), LeagueId = league.Flag, SrLeagueId = "sr:season:" + league.Id, LiveMatches = matches });
                }
            }
            return ApiServer.Answer(new { LiveMatches = groups });
        }

        static object Summary(DataSet data, League league, Fixture f, MatchState s, string lang)
        {
            var started = s.Status != "not_started";
            return new
            {
                HomeId = "sr:competitor:" + f.Home,
                LeagueId = league.Flag,
                AwayId = "sr:competitor:" + f.Away,
                EventId = "sr:sport_event:" + f.Id,
                HomeName = DataSet.Text(data.Team(f.Home).Name, lang),
                AwayName = DataSet.Text(data.Team(f.Away).Name, lang),
                HomeHalfTimeScore = started ? s.HomeHalf.ToString() : "",
                AwayHalfTimeScore = started ? s.AwayHalf.ToString() : "",
                HomeFTScore = started ? s.Home.ToString() : "",
                AwayFTScore = started ? s.Away.ToString() : "",
                HomeRedCardImage = s.HomeRed > 0 ? "redcard.png" : "",
                AwayRedCardImage = s.AwayRed > 0 ? "redcard.png" : "",
                HomeRedCard = s.HomeRed > 0 ? s.HomeRed.ToString() : "",
                AwayRedCard = s.AwayRed > 0 ? s.AwayRed.ToString() : "",
                EventStatus = s.Status,
                Minute = s.Minute,
                Statistics = started && f.Stats != null ? "YES" : "NO",
                IddaaCode = f.IddaaCode ?? "",
                IsIddaaLive = f.LiveOdds && s.Status != "ended" ? "canligorusme.png" : "",
                Time = s.Status == "live" ? s.Minute : s.KickOff.ToString("HH:mm"),
            };
        }
    }
}
