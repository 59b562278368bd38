// The backend stand-in's football league answers: a season's standings (overall, home, away per group),
// fixtures, leaders and match probabilities, its competition's seasons, and the list of main leagues (current
// seasons only), computed from the data set (leagues, standings, fixtures, teams, players) and the request
// (season id, language).
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class LeaguesRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();

            app.MapGet("/api/StatisticsV2/Leagues/SeasonTable/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "soccer");
                return league == null ? NotFound() : ApiServer.Envelope(new { generated_at = data.Clock(), standings = Standings(data, league, lang) });
            });

            app.MapGet("/api/StatisticsV2/Leagues/SeasonSchulde/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "soccer");
                return league == null ? NotFound() : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    schedules = data.SeasonFixtures(league).Select(f => Schedule(data, league, f, lang)).ToList(),
                });
            });

            app.MapGet("/api/SoccerV2/SeasonLeaders/{lang}", (string lang, int? season) =>
            {
                var league = data.Season(season, "soccer");
                return league == null ? NotFound() : ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    lists = new[] { Leaders(data, league, "goals", "assists", lang), Leaders(data, league, "assists", "goals", lang) },
                });
            });

            // The app reads the outcomes as home, away, draw.
            app.MapGet("/api/SoccerV2/SeasonProbability/{lang}", (string lang, int? season) =>
            {
                var league = data.Season(season, "soccer");
                return league == null ? NotFound() : ApiServer.Envelope(Probabilities(data, league, lang, "home", "away", "draw"));
            });

            app.MapGet("/api/StatisticsV2/Leagues/Seasons/{lang}", (string lang, int? SeasonId) =>
            {
                var league = data.Season(SeasonId, "soccer");
                return league == null ? NotFound() : ApiServer.Envelope(Seasons(data, league, lang));
            });

            app.MapGet("/api/MainLeagues/AllMainList", (HttpRequest request) => ApiServer.Envelope(new
            {
                mainLeagues = data.Leagues.Where(data.Current).Select((l, i) => new
                {
                    Id = i + 1,
                    LeagueId = l.Id,
                    LeagueFlag = l.Flag,
                    LeagueName = DataSet.Text(l.Name, request.Headers.AcceptLanguage.ToString()),
                    l.Sport,
                }).ToList(),
            }));
        }

        static IResult NotFound() => ApiServer.Envelope(null, "NOT_FOUND", "No such football season.");

        /// <summary>The seasons of the league's competition, newest first, named as the schedule names them.</summary>
        public static List<object> Seasons(DataSet data, League league, string lang)
        {
            return data.Leagues.Where(l => l.TournamentId == league.TournamentId).OrderByDescending(l => l.Season)
                .Select(l => (object)new { id = "sr:season:" + l.Id, name = l.SeasonName(lang), year = l.Season, competition_id = "sr:competition:" + l.TournamentId }).ToList();
        }

        /// <summary>The season's match probabilities, the outcomes in the order given.</summary>
        public static object Probabilities(DataSet data, League league, string lang, params string[] outcomes)
        {
            return new
            {
                SportEventProbabilities = data.SeasonFixtures(league).Where(f => f.Probabilities != null).Select(f => new
                {
                    SportEvent = new
                    {
                        Id = "sr:sport_event:" + f.Id,
                        StartTime = data.KickOff(f),
                        Competitors = new[] { f.Home, f.Away }.Select(t => new { Id = "sr:competitor:" + t, Name = DataSet.Text(data.Team(t).Name, lang) }).ToList(),
                        SportEventContext = new
                        {
                            Stage = new { Order = 1 },
                            Round = new { Number = f.Round },
                            Groups = new[] { new { Id = league.GroupId(f.Group), Name = league.GroupName(f.Group, lang) } },
                        },
                    },
                    Markets = new[] { new { Outcomes = outcomes.Select(o => new { Probability = (double)f.Probabilities[o] }).ToList() } },
                }).ToList(),
            };
        }

        /// <summary>
        /// The overall, home and away tables, each with one group per group of the league. The data has each
        /// team's home results; the away ones are the rest. It has no home goals, so the goals are shared out
        /// by the matches played.
        /// </summary>
        static List<object> Standings(DataSet data, League league, string lang)
        {
            var tables = data.Standings.Where(s => (int)s["league"] == league.Id).ToList();
            return new[] { "total", "home", "away" }.Select(type => (object)new
            {
                type,
                tie_break_rule = "points, goal difference, goals scored",
                points_win = 3,
                points_draw = 1,
                points_loss = 0,
                round = league.Round,
                groups = tables.Select(t => new
                {
                    id = league.GroupId((string)t["group"]),
                    name = league.GroupName((string)t["group"], lang),
                    group_name = (string)t["group"],
                    stage = new { order = 1, type = league.Type, phase = t["group"] == null ? "regular season" : "group_stage", year = league.Season },
                    standings = Table(data, t, type, lang),
                }).ToList(),
            }).ToList();
        }

        static List<object> Table(DataSet data, JToken table, string type, string lang)
        {
            var rows = table["rows"].Select(r =>
            {
                int played = (int)r["played"], won = (int)r["won"], drawn = (int)r["drawn"], lost = (int)r["lost"];
                int homeWon = (int)r["home"]["won"], homeDrawn = (int)r["home"]["drawn"], homeLost = (int)r["home"]["lost"];
                int homePlayed = homeWon + homeDrawn + homeLost;
                if (type == "home")
                {
                    (won, drawn, lost) = (homeWon, homeDrawn, homeLost);
                }
                else if (type == "away")
                {
                    (won, drawn, lost) = (won - homeWon, drawn - homeDrawn, lost - homeLost);
                }
                var share = type == "total" || played == 0 ? 1.0 : (won + drawn + lost) / (double)played;
                int goalsFor = (int)Math.Round((int)r["goalsFor"] * share), goalsAgainst = (int)Math.Round((int)r["goalsAgainst"] * share);
                return new { team = data.Team((int)r["team"]), form = (string)r["form"] ?? "", played = won + drawn + lost, won, drawn, lost, goalsFor, goalsAgainst, points = won * 3 + drawn };
            }).OrderByDescending(r => r.points).ThenByDescending(r => r.goalsFor - r.goalsAgainst).ThenByDescending(r => r.goalsFor).ThenBy(r => r.team.Id).ToList();

            var promotion = table["promotion"].ToList();
            return rows.Select((r, i) =>
            {
                // A promotion entry [rank, outcome, colour] holds for the ranks down to its own.
                var outcome = type == "total" ? promotion.FirstOrDefault(p => i + 1 <= (int)p[0]) : null;
                var last = r.form.Length > 0 ? r.form[r.form.Length - 1] : ' ';
                return (object)new
                {
                    rank = i + 1,
                    played = r.played,
                    win = r.won,
                    loss = r.lost,
                    draw = r.drawn,
                    goals_for = r.goalsFor,
                    goals_against = r.goalsAgainst,
                    goals_diff = r.goalsFor - r.goalsAgainst,
                    points = r.points,
                    current_outcome = outcome == null ? null : (string)outcome[1],
                    change = 0,
                    // The last result of the form: G(ained), M(issed), B(alanced) as the app's icons read them.
                    standing_status = last == 'W' ? "G" : last == 'L' ? "M" : last == 'D' ? "B" : null,
                    competitor = Competitor(r.team, lang),
                };
            }).ToList();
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
            };
        }

        /// <summary>One fixture as the season schedule gives it, with its status at the moment of the request.</summary>
        static object Schedule(DataSet data, League league, Fixture f, string lang)
        {
            var s = data.State(f);
            var started = s.Status != "not_started";
            var matchStatus = s.Status == "ended" ? "ended" : s.Status == "not_started" ? "not_started" : s.Minute == "İY" ? "halftime" : s.Played <= 0.5 ? "1st_half" : "2nd_half";
            var periods = new List<object>();
            if (started)
            {
                periods.Add(new { home_score = s.HomeHalf, away_score = s.AwayHalf, type = "regular_period", number = 1 });
                if (matchStatus == "2nd_half" || matchStatus == "ended")
                {
                    periods.Add(new { home_score = s.Home - s.HomeHalf, away_score = s.Away - s.AwayHalf, type = "regular_period", number = 2 });
                }
            }
            return new
            {
                sport_event = new
                {
                    id = "sr:sport_event:" + f.Id,
                    start_time = s.KickOff,
                    start_time_confirmed = true,
                    sport_event_context = new
                    {
                        sport = new { id = "sr:sport:1", name = "Soccer" },
                        category = new { id = "sr:category:" + league.CategoryId, name = DataSet.Text(league.Country, lang) },
                        competition = new { id = "sr:competition:" + league.TournamentId, name = DataSet.Text(league.Name, lang) },
                        season = new { id = "sr:season:" + league.Id, name = league.SeasonName(lang), year = league.Season, competition_id = "sr:competition:" + league.TournamentId },
                        stage = new { order = 1, type = league.Type, phase = f.Group == null ? "regular season" : "group_stage", year = league.Season },
                        round = new { number = f.Round },
                        groups = new[] { new { id = league.GroupId(f.Group), name = league.GroupName(f.Group, lang) } },
                    },
                    competitors = new[] { Competitor(data.Team(f.Home), lang, "home"), Competitor(data.Team(f.Away), lang, "away") },
                },
                sport_event_status = new
                {
                    status = s.Status == "ended" ? "closed" : s.Status,
                    match_status = matchStatus,
                    home_score = s.Home,
                    away_score = s.Away,
                    winner_id = s.Status != "ended" || s.Home == s.Away ? null : "sr:competitor:" + (s.Home > s.Away ? f.Home : f.Away),
                    period_scores = started ? periods : null,
                },
            };
        }

        /// <summary>
        /// One leader list of the season's players (those of its teams): ranked by the statistic, ties
        /// sharing a rank, with the other statistic as the second datapoint. The players' totals are the
        /// current season's; an earlier season's figures are counted from its ended matches.
        /// </summary>
        static object Leaders(DataSet data, League league, string type, string other, string lang)
        {
            var events = data.Current(league) ? null : data.SeasonFixtures(league).Where(f => data.State(f).Status == "ended").SelectMany(f => f.Events).ToList();
            int Value(Player p, string t) => events != null ? events.Count(e => t == "goals" ? e.IsGoal && e.Type != "own_goal" && e.Player == p.Id : e.Assist == p.Id)
                : t == "goals" ? p.Goals : (int)p.Assists;
            var players = data.Players.Where(p => (events != null || data.Team(p.TeamId)?.Leagues?.Contains(league.Id) == true) && Value(p, type) > 0)
                .OrderByDescending(p => Value(p, type)).ThenBy(p => p.Name).ToList();
            return new
            {
                type,
                leaders = players.GroupBy(p => Value(p, type)).Select(g => new
                {
                    rank = players.FindIndex(p => Value(p, type) == g.Key) + 1,
                    players = g.Select(p => new
                    {
                        id = "sr:player:" + p.Id,
                        // The feed's "Last, First".
                        name = p.Name.Contains(' ') ? p.Name.Substring(p.Name.LastIndexOf(' ') + 1) + ", " + p.Name.Substring(0, p.Name.LastIndexOf(' ')) : p.Name,
                        competitors = new[]
                        {
                            new
                            {
                                id = "sr:competitor:" + p.TeamId,
                                name = DataSet.Text(data.Team(p.TeamId).Name, lang),
                                abbreviation = data.Team(p.TeamId).Abbr,
                                datapoints = new[] { new { type, value = Value(p, type) }, new { type = other, value = Value(p, other) } },
                            },
                        },
                    }).ToList(),
                }).ToList(),
            };
        }
    }
}
