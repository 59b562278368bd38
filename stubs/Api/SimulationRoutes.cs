// The backend stand-in's simulation answers: the day's matches to simulate (football and basketball), the two
// teams' past meetings the app averages into its simulated result, the server clock, the remote switch for
// simulation videos and the video files' presence. Past meetings are the ended matches of the data set between
// the two teams plus the older ones in data/simulation-history.json, which also names the matches that have a video.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class SimulationRoutes
    {
        class Meeting
        {
            public int Id, Home, Away, HomeScore, AwayScore;
            public DateTime KickOff;
            /// <summary>Football: per statistic, the home and away value.</summary>
            public Dictionary<string, int[]> Stats;
            /// <summary>Basketball: points per quarter, home and away.</summary>
            public List<int[]> Quarters;
        }

        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();
            var history = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "simulation-history.json")));

            app.MapGet("/api/SoccerV2/SimulationDailySummaries/{lang}", (string lang, string date) => ApiServer.Json(Daily(data, "soccer", lang, date)));
            app.MapGet("/api/BasketballV2/SimulationDailySummaries/{lang}", (string lang, string date) => ApiServer.Json(Daily(data, "basketball", lang, date)));

            app.MapGet("/api/SoccerV2/SimulationQuery/{lang}", (string lang, string fTeam, string tTeam, string eventId) =>
            {
                var meetings = Meetings(data, history, "soccer", fTeam, tTeam, eventId);
                // Only the number of upcoming meetings is given here, since each of them is served
                // as an empty object with none of the match's details.
                return ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    competitors = new[] { fTeam, tTeam }.Select(t => Competitor(data, t, null, lang)).ToList(),
                    last_meetings = meetings.Select(m => new
                    {
                        sport_event = new
                        {
                            id = "sr:sport_event:" + m.Id,
                            start_time = m.KickOff,
                            competitors = new[] { Competitor(data, m.Home.ToString(), "home", lang), Competitor(data, m.Away.ToString(), "away", lang) },
                        },
                        sport_event_status = new { status = "closed", match_status = "ended", home_score = m.HomeScore, away_score = m.AwayScore },
                        statistics = new { totals = new { competitors = new[] { Totals(data, m, 0, lang), Totals(data, m, 1, lang) } } },
                    }).ToList(),
                    next_meetings = data.Fixtures.Where(f => Pair(f.Sport, f.Home, f.Away, "soccer", fTeam, tTeam) && data.State(f).Status == "not_started").Select(f => new { }).ToList(),
                });
            });

            app.MapGet("/api/BasketballV2/SimulationQuery/{lang}", (string lang, string fTeam, string tTeam, string eventId) => ApiServer.Json(new
            {
                Value = new
                {
                    last_meetings = Meetings(data, history, "basketball", fTeam, tTeam, eventId).Select(m => new
                    {
                        sport_event = new
                        {
                            id = "sr:sport_event:" + m.Id,
                            start_time = m.KickOff,
                            competitors = new[] { Competitor(data, m.Home.ToString(), "home", lang), Competitor(data, m.Away.ToString(), "away", lang) },
                        },
                        sport_event_status = new
                        {
                            home_score = m.HomeScore,
                            away_score = m.AwayScore,
                            period_scores = m.Quarters.Select((q, i) => new { home_score = q[0], away_score = q[1], number = i + 1, type = "regular_period" }).ToList(),
                        },
                    }).ToList(),
                },
            }));

            app.MapGet("/api/Helper/GetDateTime", () => ApiServer.Json(data.Clock().ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture)));

            // The remote switch for simulation videos, from the data set's settings.
            app.MapGet("/images/simulation.json", () => ApiServer.Json(new
            {
                Status = (string)data.Content["settings"].First(s => (string)s["SettingName"] == "SimulationVideo")["SettingValue"],
            }));

            // A match's simulation video: there for the matches the history names, else 404.
            app.MapGet("/{id:int}.mp4", (int id) => history["videos"].Any(v => (int)v == id) && data.Fixture(id) != null
                ? Results.Bytes(new byte[] { 0, 0, 0, 24, (byte)'f', (byte)'t', (byte)'y', (byte)'p', (byte)'m', (byte)'p', (byte)'4', (byte)'2' }, "video/mp4")
                : Results.NotFound());
        }

        /// <summary>The day's matches of one sport by league, in the older grouped shape (RootGrouped).</summary>
        static object Daily(DataSet data, string sport, string lang, string date)
        {
            var day = data.Day(date);
            var groups = new List<object>();
            foreach (var league in data.Leagues.Where(l => l.Sport == sport))
            {
                var matches = data.Fixtures.Where(f => f.LeagueId == league.Id)
                    .Select(f => (f, s: data.State(f)))
                    .Where(x => x.s.KickOff.Date == day)
                    .OrderBy(x => x.s.KickOff).ThenBy(x => x.f.Id)
                    .Select(x => new
                    {
                        eventId = "sr:sport_event:" + x.f.Id,
                        leagueId = league.Id.ToString(),
                        homeId = "sr:competitor:" + x.f.Home,
                        awayId = "sr:competitor:" + x.f.Away,
                        homeName = DataSet.Text(data.Team(x.f.Home).Name, lang),
                        awayName = DataSet.Text(data.Team(x.f.Away).Name, lang),
                        scoreHome = x.s.Status == "not_started" ? "" : x.s.Home.ToString(),
                        scoreAway = x.s.Status == "not_started" ? "" : x.s.Away.ToString(),
                        status = x.s.Status,
                        time = x.s.KickOff.ToString("HH:mm"),
                        isIddaaLive = x.f.LiveOdds && x.s.Status != "ended" ? "canligorusme.png" : "",
                        isIddaa = x.f.IddaaCode != null ? "YES" : "NO",
                        IddaaId = x.f.IddaaCode ?? "",
                        statistic = x.s.Status != "not_started" && x.f.Stats != null ? "YES" : "NO",
                    })
                    .ToList();
                if (matches.Count > 0)
                {
                    groups.Add(new { leagueId = league.Flag, leagueName = DataSet.Text(league.Name, lang), srLeagueId = "sr:season:" + league.Id, matchmodeldetails = matches });
                }
            }
            return ApiServer.Answer(new { myArray = groups });
        }

        static bool Pair(string sport, int home, int away, string wanted, string fTeam, string tTeam)
        {
            var teams = new[] { home.ToString(), away.ToString() };
            return sport == wanted && fTeam != tTeam && teams.Contains(fTeam) && teams.Contains(tTeam);
        }

        /// <summary>
        /// The ended matches between the two teams, newest first: the data set's and the older ones of the history.
        /// Given a match (eventId, from its match page), only those that kicked off before it.
        /// </summary>
        static List<Meeting> Meetings(DataSet data, JObject history, string sport, string fTeam, string tTeam, string eventId)
        {
            var match = data.Fixture(DataSet.IdOf(eventId));
            var meetings = new List<Meeting>();
            foreach (var f in data.Fixtures.Where(f => Pair(f.Sport, f.Home, f.Away, sport, fTeam, tTeam)))
            {
                var s = data.State(f);
                if (s.Status != "ended")
                {
                    continue;
                }
                var stats = new Dictionary<string, int[]>();
                if (f.Stats != null)
                {
                    foreach (var name in new[] { "possession", "shots", "corners", "offsides" })
                    {
                        stats[name] = f.Stats[name]?.ToObject<int[]>();
                    }
                }
                stats["yellow"] = new[] { "home", "away" }.Select(side => f.Events.Count(e => e.Type == "yellow_card" && e.Side == side)).ToArray();
                stats["red"] = new[] { "home", "away" }.Select(side => f.Events.Count(e => e.Type == "red_card" && e.Side == side)).ToArray();
                meetings.Add(new Meeting { Id = f.Id, Home = f.Home, Away = f.Away, HomeScore = s.Home, AwayScore = s.Away, KickOff = s.KickOff, Stats = stats, Quarters = s.Quarters });
            }
            foreach (var m in history["meetings"].Where(m => Pair((string)m["sport"], (int)m["home"], (int)m["away"], sport, fTeam, tTeam)))
            {
                var quarters = m["quarters"]?.ToObject<List<int[]>>();
                var score = quarters != null ? new[] { quarters.Sum(q => q[0]), quarters.Sum(q => q[1]) } : m["score"].ToObject<int[]>();
                meetings.Add(new Meeting
                {
                    Id = (int)m["id"],
                    Home = (int)m["home"],
                    Away = (int)m["away"],
                    HomeScore = score[0],
                    AwayScore = score[1],
                    KickOff = data.Anchor.Date.AddDays((int)m["day"]) + TimeSpan.Parse((string)m["time"]),
                    Stats = m["stats"]?.ToObject<Dictionary<string, int[]>>(),
                    Quarters = quarters,
                });
            }
            return meetings.Where(m => match == null || m.KickOff < data.State(match).KickOff).OrderByDescending(m => m.KickOff).Take(10).ToList();
        }

        static object Competitor(DataSet data, string id, string qualifier, string lang)
        {
            var team = int.TryParse(id, out var n) ? data.Team(n) : null;
            return new
            {
                id = "sr:competitor:" + id,
                name = team != null ? DataSet.Text(team.Name, lang) : "",
                abbreviation = team?.Abbr,
                country_code = team?.CountryCode,
                qualifier,
            };
        }

        /// <summary>One side's statistics of a football meeting (side 0 home, 1 away).</summary>
        static object Totals(DataSet data, Meeting m, int side, string lang)
        {
            var team = data.Team(side == 0 ? m.Home : m.Away);
            int? Stat(string name) => m.Stats != null && m.Stats.TryGetValue(name, out var v) && v != null ? v[side] : (int?)null;
            return new
            {
                id = "sr:competitor:" + team.Id,
                name = DataSet.Text(team.Name, lang),
                abbreviation = team.Abbr,
                qualifier = side == 0 ? "home" : "away",
                statistics = new
                {
                    ball_possession = Stat("possession"),
                    shots_total = Stat("shots"),
                    corner_kicks = Stat("corners"),
                    offsides = Stat("offsides"),
                    yellow_cards = Stat("yellow"),
                    red_cards = Stat("red"),
                },
            };
        }
    }
}
