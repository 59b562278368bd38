// The backend stand-in's basketball answers: a match summary (status, period scores, team and player statistics),
// a season's schedule, table, leaders and probabilities, its competition's seasons, and a team's profile and
// matches, computed from the data set (basketball leagues, teams, players, fixtures, standings) and the request
// (ids, language). Finished matches read "closed", as the feed has them once confirmed. (The day's list,
// DailyV2/MBDailySummaries, is in FootballListsRoutes.)
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class BasketballRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();

            app.MapGet("/api/BasketballV2/EventSummary/{lang}", (string lang, string EventId) =>
            {
                var f = data.Fixture(DataSet.IdOf(EventId));
                return f == null || f.Sport != "basketball" ? NotFound("match") : ApiServer.Envelope(Summary(data, f, lang, true));
            });

            app.MapGet("/api/BasketballV2/SeasonSummary/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "basketball");
                return league == null ? NotFound("season") : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    summaries = data.SeasonFixtures(league).Select(f => Summary(data, f, lang, false)).ToList(),
                });
            });

            app.MapGet("/api/BasketballV2/SeasonTable/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "basketball");
                return league == null ? NotFound("season") : ApiServer.Envelope(new { generated_at = data.Clock(), standings = Standings(data, league, lang) });
            });

            app.MapGet("/api/BasketballV2/Seasons/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "basketball");
                return league == null ? NotFound("season") : ApiServer.Envelope(LeaguesRoutes.Seasons(data, league, lang));
            });

            app.MapGet("/api/BasketballV2/SeasonLeaders/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "basketball");
                return league == null ? NotFound("season") : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    lists = new[] { "points", "rebounds", "assists" }.Select(type => Leaders(data, league, type, lang)).ToList(),
                });
            });

            // As the app spells it. Home, then away: basketball has no draw.
            app.MapGet("/api/BasketballV2/SeasonProbabilitiy/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "basketball");
                return league == null ? NotFound("season") : ApiServer.Envelope(LeaguesRoutes.Probabilities(data, league, lang, "home", "away"));
            });

            app.MapGet("/api/BasketballV2/TeamProfile/{lang}", (string lang, string CompetitorId) =>
            {
                var team = Team(data, CompetitorId);
                return team == null ? NotFound("team") : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    competitor = Competitor(team, lang),
                    manager = new { name = team.Manager },
                    venue = new { name = team.Venue, city_name = team.City, country_code = team.CountryCode },
                    players = data.Players.Where(p => p.TeamId == team.Id).OrderBy(p => p.Shirt).Select(p => new
                    {
                        id = "sr:player:" + p.Id,
                        name = p.Name,
                        type = p.Pos,
                        date_of_birth = p.Born,
                        nationality = p.Nationality,
                        country_code = p.Nationality,
                        height = p.Height,
                        weight = p.Weight,
                        jersey_number = p.Shirt,
                        gender = "male",
                    }).ToList(),
                });
            });

            app.MapGet("/api/BasketballV2/TeamSummaries/{lang}", (string lang, string CompetitorId) =>
            {
                var team = Team(data, CompetitorId);
                return team == null ? NotFound("team") : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    summaries = data.Fixtures.Where(f => f.Home == team.Id || f.Away == team.Id).OrderBy(f => data.KickOff(f))
                        .Select(f => Summary(data, f, lang, false)).ToList(),
                });
            });
        }

        static IResult NotFound(string what) => ApiServer.Envelope(null, "NOT_FOUND", "No such basketball " + what + ".");

        static Team Team(DataSet data, string competitorId)
        {
            var team = data.Team(DataSet.IdOf(competitorId));
            return team != null && team.Sport == "basketball" ? team : null;
        }

        static object Competitor(Team team, string lang, string qualifier = null)
        {
            return new
            {
                id = "sr:competitor:" + team.Id,
                name = DataSet.Text(team.Name, lang),
                country = team.CountryCode,
                country_code = team.CountryCode,
                abbreviation = team.Abbr,
                qualifier,
                gender = "male",
            };
        }

        /// <summary>
        /// The overall, home and away tables, one group per group of the league: two points a win and one a defeat.
        /// The data has each team's home results, the away ones are the rest, and the points scored and conceded
        /// are shared out by the games played.
        /// </summary>
        static List<object> Standings(DataSet data, League league, string lang)
        {
            var tables = data.Standings.Where(t => (int)t["league"] == league.Id).ToList();
            return new[] { "total", "home", "away" }.Select(type => (object)new
            {
                type,
                groups = tables.Select(t => new
                {
                    id = league.GroupId((string)t["group"]),
                    name = league.GroupName((string)t["group"], lang),
                    standings = Table(data, t, type, lang),
                }).ToList(),
            }).ToList();
        }

        static List<object> Table(DataSet data, JToken table, string type, string lang)
        {
            var rows = table["rows"].Select(r =>
            {
                int played = (int)r["played"], won = (int)r["won"], lost = (int)r["lost"];
                if (type != "total")
                {
                    (won, lost) = type == "home" ? ((int)r["home"]["won"], (int)r["home"]["lost"]) : (won - (int)r["home"]["won"], lost - (int)r["home"]["lost"]);
                }
                var share = (won + lost) / (double)played;
                int pointsFor = (int)Math.Round((int)r["pointsFor"] * share), pointsAgainst = (int)Math.Round((int)r["pointsAgainst"] * share);
                return new { team = data.Team((int)r["team"]), won, lost, pointsFor, pointsAgainst, points = 2 * won + lost };
            }).OrderByDescending(r => r.points).ThenByDescending(r => r.pointsFor - r.pointsAgainst).ThenBy(r => r.team.Id).ToList();
            var promotion = table["promotion"].ToList();
            return rows.Select((r, i) => (object)new
            {
                rank = i + 1,
                played = r.won + r.lost,
                win = r.won,
                draw = 0,
                loss = r.lost,
                points_for = r.pointsFor,
                points_against = r.pointsAgainst,
                points = r.points,
                // A promotion entry [rank, outcome, colour] holds for the ranks down to its own.
                current_outcome = type == "total" ? (string)promotion.FirstOrDefault(p => i + 1 <= (int)p[0])?[1] : null,
                competitor = Competitor(r.team, lang),
            }).ToList();
        }

        /// <summary>
        /// One leader list of the season's players (those of its teams): season totals, ties sharing a rank. The players'
        /// averages are the current season's; an earlier season's totals are its ended matches' box scores added up.
        /// </summary>
        static object Leaders(DataSet data, League league, string type, string lang)
        {
            var box = data.Current(league) ? null : data.SeasonFixtures(league).Select(f => (f, s: data.State(f))).Where(x => x.s.Status == "ended")
                .SelectMany(x => Totals(data, x.f.Home, x.s.Home, x.s, lang, "home")["players"].Concat(Totals(data, x.f.Away, x.s.Away, x.s, lang, "away")["players"])).ToList();
            int Value(Player p) => box != null ? box.Where(b => (string)b["id"] == "sr:player:" + p.Id).Sum(b => (int)b["statistics"][type == "rebounds" ? "total_rebounds" : type])
                : (int)Math.Round((type == "points" ? p.Points : type == "rebounds" ? p.Rebounds : p.Assists) * p.Apps);
            var players = data.Players.Where(p => (box != null || data.Team(p.TeamId)?.Leagues?.Contains(league.Id) == true) && Value(p) > 0)
                .OrderByDescending(Value).ThenBy(p => p.Name).ToList();
            return new
            {
                type,
                leaders = players.GroupBy(Value).Select(g => new
                {
                    rank = players.FindIndex(p => Value(p) == g.Key) + 1,
                    players = g.Select(p => new
                    {
                        id = "sr:player:" + p.Id,
                        name = p.Name,
                        competitors = new[]
                        {
                            new
                            {
                                id = "sr:competitor:" + p.TeamId,
                                name = DataSet.Text(data.Team(p.TeamId).Name, lang),
                                abbreviation = data.Team(p.TeamId).Abbr,
                                datapoints = new[] { new { type, value = g.Key } },
                            },
                        },
                    }).ToList(),
                }).ToList(),
            };
        }

        /// <summary>
        /// A match as the summaries give it, with its state at the moment of the request: the quarter being played
        /// ("2nd_quarter", "halftime" or "pause" in a break) and its clock, the points of each quarter so far, and,
        /// when asked and the match has begun, the team and player statistics.
        /// </summary>
        static object Summary(DataSet data, Fixture f, string lang, bool statistics)
        {
            var league = data.League(f.LeagueId);
            var s = data.State(f);
            var quarter = s.Quarters.Count;
            var remaining = s.Minute.Split(' ').Last();
            var matchStatus = s.Status != "live" ? s.Status : remaining != "00:00" ? new[] { "1st", "2nd", "3rd", "4th" }[quarter - 1] + "_quarter" : quarter == 2 ? "halftime" : "pause";
            var home = data.Team(f.Home);
            return new
            {
                sport_event = new
                {
                    id = "sr:sport_event:" + f.Id,
                    start_time = s.KickOff,
                    start_time_confirmed = true,
                    sport_event_context = new
                    {
                        sport = new { id = "sr:sport:2", name = "Basketball" },
                        category = new { id = "sr:category:" + league.CategoryId, name = DataSet.Text(league.Country, lang), country_code = league.CountryCode },
                        competition = new { id = "sr:competition:" + league.TournamentId, name = DataSet.Text(league.Name, lang) },
                        season = new { id = "sr:season:" + league.Id, name = league.SeasonName(lang), year = league.Season, competition_id = "sr:competition:" + league.TournamentId },
                        stage = new { order = 1, type = league.Type, phase = f.Group == null ? "regular season" : "group_stage", year = league.Season },
                        round = new { number = f.Round },
                        groups = new[] { new { id = league.GroupId(f.Group), name = league.GroupName(f.Group, lang) } },
                    },
                    competitors = new[] { Competitor(home, lang, "home"), Competitor(data.Team(f.Away), lang, "away") },
                    venue = new { id = "sr:venue:" + home.Id, name = home.Venue, city_name = home.City, country_code = home.CountryCode },
                },
                sport_event_status = new
                {
                    status = s.Status == "ended" ? "closed" : s.Status,
                    match_status = matchStatus,
                    home_score = s.Home,
                    away_score = s.Away,
                    winner_id = s.Status != "ended" ? null : "sr:competitor:" + (s.Home > s.Away ? f.Home : f.Away),
                    period_scores = s.Quarters.Select((q, i) => new { home_score = q[0], away_score = q[1], type = "regular_period", number = i + 1 }).ToList(),
                    clock = s.Status == "live" ? new { played = "", remaining } : null,
                },
                statistics = statistics && s.Status != "not_started" ? new
                {
                    totals = new
                    {
                        competitors = Possession(Totals(data, f.Home, s.Home, s, lang, "home"), Totals(data, f.Away, s.Away, s, lang, "away")),
                    },
                } : null,
            };
        }

        /// <summary>The sides' possessions as their shares of both, in percent (half each before any).</summary>
        static List<JObject> Possession(JObject home, JObject away)
        {
            double h = (double)home["statistics"]["ball_possession"], a = (double)away["statistics"]["ball_possession"];
            home["statistics"]["ball_possession"] = h + a == 0 ? 50 : (int)Math.Round(100 * h / (h + a));
            away["statistics"]["ball_possession"] = 100 - (int)home["statistics"]["ball_possession"];
            return new List<JObject> { home, away };
        }

        /// <summary>
        /// One side's box score: the team's points shared among its players by their season scoring average, the
        /// rest of each line from the player's averages scaled by the share of the match played; the team line is
        /// the players' sum, ball possession the side's share of both sides' possessions.
        /// </summary>
        static JObject Totals(DataSet data, int teamId, int points, MatchState s, string lang, string qualifier)
        {
            var team = data.Team(teamId);
            var squad = data.Players.Where(p => p.TeamId == teamId).OrderByDescending(p => p.Points).ThenBy(p => p.Id).ToList();
            var share = squad.Sum(p => p.Points);
            var pts = squad.Select(p => (int)Math.Floor(points * p.Points / share)).ToArray();
            for (int i = 0; pts.Sum() < points; i = (i + 1) % pts.Length)
            {
                pts[i]++;
            }
            var players = squad.Select((p, i) =>
            {
                int threes = (pts[i] + 5) / 10, ft = pts[i] / 6;
                if ((pts[i] - 3 * threes - ft) % 2 == 1)
                {
                    ft++;
                }
                int twos = (pts[i] - 3 * threes - ft) / 2;
                int reb = (int)Math.Round(p.Rebounds * s.Played), ast = (int)Math.Round(p.Assists * s.Played);
                return new JObject
                {
                    ["id"] = "sr:player:" + p.Id,
                    ["name"] = p.Name,
                    ["statistics"] = new JObject
                    {
                        ["minutes"] = ((int)(200 * s.Played / squad.Count)).ToString("00") + ":00",
                        ["points"] = pts[i],
                        ["field_goals_made"] = twos + threes,
                        ["field_goals_attempted"] = 2 * twos + 3 * threes,
                        ["three_pointers_made"] = threes,
                        ["three_pointers_attempted"] = 3 * threes,
                        ["free_throws_made"] = ft,
                        ["free_throws_attempted"] = ft + (ft + 2) / 4,
                        ["offensive_rebounds"] = (reb + 1) / 4,
                        ["defensive_rebounds"] = reb - (reb + 1) / 4,
                        ["total_rebounds"] = reb,
                        ["assists"] = ast,
                        ["turnovers"] = (ast + 1) / 2,
                        ["steals"] = (ast + 1) / 3,
                        ["blocks"] = (reb + 2) / 5,
                        ["personal_fouls"] = Math.Min(5, (reb + ast) / 3),
                        ["technical_fouls"] = 0,
                    },
                };
            }).ToList();
            int Sum(string key) => players.Sum(p => (int)p["statistics"][key]);
            int threesMade = Sum("three_pointers_made"), fgMade = Sum("field_goals_made");
            // One turnover a half not put down to a player.
            int teamTurnovers = s.Quarters.Count / 2;
            return new JObject
            {
                ["id"] = "sr:competitor:" + teamId,
                ["name"] = DataSet.Text(team.Name, lang),
                ["abbreviation"] = team.Abbr,
                ["qualifier"] = qualifier,
                ["statistics"] = new JObject
                {
                    ["assists"] = Sum("assists"),
                    ["rebounds"] = Sum("total_rebounds"),
                    ["offensive_rebounds"] = Sum("offensive_rebounds"),
                    ["defensive_rebounds"] = Sum("defensive_rebounds"),
                    ["fouls"] = Sum("personal_fouls"),
                    ["shots_blocked"] = Sum("blocks"),
                    ["steals"] = Sum("steals"),
                    ["turnovers"] = Sum("turnovers") + teamTurnovers,
                    ["team_turnovers"] = teamTurnovers,
                    ["free_throw_attempts_successful"] = Sum("free_throws_made"),
                    ["free_throw_attempts_total"] = Sum("free_throws_attempted"),
                    ["two_point_attempts_successful"] = fgMade - threesMade,
                    ["two_point_attempts_total"] = Sum("field_goals_attempted") - Sum("three_pointers_attempted"),
                    ["three_point_attempts_successful"] = threesMade,
                    ["three_point_attempts_total"] = Sum("three_pointers_attempted"),
                    // Possessions: field goal attempts, 0.44 a free throw attempt and the turnovers; Possession makes them a share.
                    ["ball_possession"] = Sum("field_goals_attempted") + 0.44 * Sum("free_throws_attempted") + Sum("turnovers") + teamTurnovers,
                },
                ["players"] = new JArray(players),
            };
        }
    }
}
