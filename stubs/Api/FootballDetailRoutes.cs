// The backend stand-in's football detail answers (the match, team and player pages): a match's summary,
// timeline, line-ups, missing players and fun facts; a team's profile, season statistics and matches; a
// player's profile.
// Computed from the data set's fixtures (at the moment of the request), teams and players, and from
// data/football-detail.json (the fun facts' wording, earlier clubs of some players, missing players).
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public static class FootballDetailRoutes
    {
        public static void Map(WebApplication app)
        {
            var data = app.Services.GetRequiredService<DataSet>();
            var detail = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "football-detail.json")));
            IEnumerable<JToken> Missing(Fixture f) => detail["missing"].Where(m => (int)m["match"] == f.Id);

            app.MapGet("/api/SoccerV2/EventSummary/{lang}", (string lang, string eventId) => WithMatch(data, eventId, (f, s) => new
            {
                generated_at = data.Clock(),
                sport_event = SportEvent(data, f, s, lang),
                sport_event_status = Status(f, s),
                statistics = s.Status != "not_started" && f.Stats != null ? new { totals = new { competitors = new[] { Totals(data, f, s, 0, lang), Totals(data, f, s, 1, lang) } } } : null,
            }));

            app.MapGet("/api/SoccerV2/EventTimeline/{lang}", (string lang, string eventId) => WithMatch(data, eventId, (f, s) =>
            {
                int home = 0, away = 0;
                var timeline = new List<object>();
                foreach (var e in s.Events)
                {
                    var players = new List<object> { PlayerRef(data, e.Player, e.IsGoal ? "scorer" : e.Type == "substitution" ? "substituted_in" : null) };
                    if (e.IsGoal)
                    {
                        if (e.Side == "home") home++; else away++;
                    }
                    if (e.Assist != null)
                    {
                        players.Add(PlayerRef(data, e.Assist.Value, "assist"));
                    }
                    if (e.PlayerOut != null)
                    {
                        players.Add(PlayerRef(data, e.PlayerOut.Value, "substituted_out"));
                    }
                    timeline.Add(new
                    {
                        id = timeline.Count + 1,
                        type = e.IsGoal ? "score_change" : e.Type,
                        // Wall-clock time: the second half starts after 15 minutes of half time.
                        time = s.KickOff.AddMinutes(e.Minute > 45 ? e.Minute + 15 : e.Minute),
                        period = e.Minute > 45 ? 2 : 1,
                        match_time = e.Minute,
                        competitor = e.Side,
                        players,
                        home_score = e.IsGoal ? home : (int?)null,
                        away_score = e.IsGoal ? away : (int?)null,
                        method = e.Type == "penalty_goal" ? "penalty" : e.Type == "own_goal" ? "own_goal" : null,
                    });
                }
                return new { generated_at = data.Clock(), sport_event = SportEvent(data, f, s, lang), sport_event_status = Status(f, s), timeline };
            }));

            // The first eleven of a squad (in the data's order) start; the rest are substitutes. The players
            // the match misses (data/football-detail.json) are left out.
            app.MapGet("/api/SoccerV2/EventLineUps/{lang}", (string lang, string eventId) => WithMatch(data, eventId, (f, s) => new
            {
                generated_at = data.Clock(),
                sport_event = SportEvent(data, f, s, lang),
                sport_event_status = Status(f, s),
                lineups = new
                {
                    competitors = new[] { f.Home, f.Away }.Select((t, side) =>
                    {
                        var team = data.Team(t);
                        return new
                        {
                            id = "sr:competitor:" + t,
                            name = DataSet.Text(team.Name, lang),
                            abbreviation = team.Abbr,
                            qualifier = side == 0 ? "home" : "away",
                            formation = new { type = team.Formation },
                            manager = new { name = team.Manager },
                            players = Squad(data, t).Where(p => !Missing(f).Any(m => (int)m["player"] == p.Id)).Select((p, i) => new
                            {
                                id = "sr:player:" + p.Id,
                                name = p.Name,
                                type = Position(data, p),
                                jersey_number = p.Shirt,
                                starter = i < 11,
                                order = i + 1,
                                date_of_birth = p.Born,
                                nationality = p.Nationality,
                                height = p.Height,
                                weight = p.Weight,
                            }).ToList(),
                        };
                    }).ToList(),
                },
            }));

            // The players a match misses, by team, as data/football-detail.json lists them.
            app.MapGet("/api/SoccerV2/EventMissingPlayers/{lang}", (string lang, string eventId) => WithMatch(data, eventId, (f, s) => new
            {
                generated_at = data.Clock(),
                competitors = new[] { f.Home, f.Away }.Select(t => new
                {
                    id = "sr:competitor:" + t,
                    name = DataSet.Text(data.Team(t).Name, lang),
                    abbreviation = data.Team(t).Abbr,
                    players = Missing(f).Where(m => data.Players.Any(p => p.Id == (int)m["player"] && p.TeamId == t))
                        .Select(m => new { id = "sr:player:" + (int)m["player"], name = data.Players.First(p => p.Id == (int)m["player"]).Name, reason = (string)m["reason"], status = "out" }).ToList(),
                }).ToList(),
            }));

            // Each side's record in the season's matches before this one, in the request's language.
            app.MapGet("/api/FunFactV2/SoccerEventFunFacts/{lang}", (string lang, string eventId) => WithMatch(data, eventId, (f, s) =>
            {
                var wording = DataSet.Text(detail["funFacts"], lang);
                var facts = new List<object>();
                foreach (var t in new[] { f.Home, f.Away })
                {
                    var played = Played(data, t, f.LeagueId).Where(x => x.s.KickOff < s.KickOff).ToList();
                    if (played.Count > 0)
                    {
                        int won = played.Count(x => Goals(x.s, Side(x.f, t)) > Goals(x.s, Other(x.f, t)));
                        facts.Add(new { statement = string.Format((string)wording, DataSet.Text(data.Team(t).Name, lang), won, played.Count, played.Sum(x => Goals(x.s, Side(x.f, t)))) });
                    }
                }
                return new { generated_at = data.Clock(), facts };
            }));

            app.MapGet("/api/SoccerV2/TeamProfile/{lang}", (string lang, string team) =>
            {
                var t = data.Team(DataSet.IdOf(team));
                if (t == null)
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No such team.");
                }
                return ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    competitor = Competitor(data, t.Id, null, lang),
                    sport = new { id = t.Sport == "basketball" ? "sr:sport:2" : "sr:sport:1", name = t.Sport },
                    manager = new { name = t.Manager },
                    venue = string.IsNullOrEmpty(t.Venue) ? null : new { name = t.Venue, city_name = t.City, country_code = t.CountryCode },
                    players = Squad(data, t.Id).Select(p => new
                    {
                        id = "sr:player:" + p.Id,
                        name = p.Name,
                        type = Position(data, p),
                        date_of_birth = p.Born,
                        nationality = p.Nationality,
                        country_code = p.Nationality,
                        height = p.Height,
                        weight = p.Weight,
                        jersey_number = p.Shirt,
                    }).ToList(),
                });
            });

            // The team's and its players' figures over the season's ended matches in the data set: a season its
            // entry names or one whose fixtures it plays in (an earlier one).
            app.MapGet("/api/SoccerV2/TeamSeasonStatistics/{lang}", (string lang, string season, string team) =>
            {
                var league = data.League(DataSet.IdOf(season));
                var t = data.Team(DataSet.IdOf(team));
                if (league == null || t == null || !t.Leagues.Contains(league.Id) && !data.SeasonFixtures(league).Any(f => f.Home == t.Id || f.Away == t.Id))
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No statistics for this team in this season.");
                }
                var played = Played(data, t.Id, league.Id);
                var mine = played.SelectMany(x => x.s.Events.Where(e => e.Side == Side(x.f, t.Id))).ToList();
                var theirs = played.SelectMany(x => x.s.Events.Where(e => e.Side != Side(x.f, t.Id))).ToList();
                int Stat(string name) => played.Where(x => x.f.Stats?[name] != null).Sum(x => (int)x.f.Stats[name][x.f.Home == t.Id ? 0 : 1]);
                return ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    season = new { id = "sr:season:" + league.Id, name = DataSet.Text(league.Name, lang) + " " + league.Season, year = league.Season },
                    competitor = new
                    {
                        id = "sr:competitor:" + t.Id,
                        name = DataSet.Text(t.Name, lang),
                        abbreviation = t.Abbr,
                        statistics = new
                        {
                            matches_played = played.Count,
                            shots_total = Stat("shots"),
                            shots_on_target = Stat("shotsOnTarget"),
                            offsides = Stat("offsides"),
                            yellow_cards = mine.Count(e => e.Type == "yellow_card"),
                            red_cards = mine.Count(e => e.Type == "red_card"),
                            goals_scored = mine.Count(e => e.IsGoal),
                            goals_scored_first_half = mine.Count(e => e.IsGoal && e.Minute <= 45),
                            goals_scored_second_half = mine.Count(e => e.IsGoal && e.Minute > 45),
                            goals_by_head = mine.Count(e => e.IsGoal && e.By == "head"),
                            goals_by_foot = mine.Count(e => e.IsGoal && e.By != "head"),
                            goals_conceded = theirs.Count(e => e.IsGoal),
                            goals_conceded_first_half = theirs.Count(e => e.IsGoal && e.Minute <= 45),
                            goals_conceded_second_half = theirs.Count(e => e.IsGoal && e.Minute > 45),
                            penalties_missed = 0,
                        },
                        // A player played a match he started (first eleven) or came on in.
                        players = Squad(data, t.Id).Select((p, i) => new
                        {
                            id = "sr:player:" + p.Id,
                            name = p.Name,
                            statistics = new
                            {
                                matches_played = i < 11 ? played.Count : mine.Count(e => e.Type == "substitution" && e.Player == p.Id),
                                goals_scored = mine.Count(e => e.IsGoal && e.Player == p.Id),
                                goals_by_penalty = mine.Count(e => e.Type == "penalty_goal" && e.Player == p.Id),
                                assists = mine.Count(e => e.Assist == p.Id),
                                yellow_cards = mine.Count(e => e.Type == "yellow_card" && e.Player == p.Id),
                                red_cards = mine.Count(e => e.Type == "red_card" && e.Player == p.Id),
                            },
                        }).ToList(),
                    },
                });
            });

            app.MapGet("/api/SoccerV2/TeamSummaries/{lang}", (string lang, string competitorId) =>
            {
                var t = data.Team(DataSet.IdOf(competitorId));
                if (t == null)
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No such team.");
                }
                return ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    summaries = data.Fixtures.Where(f => f.Sport == "soccer" && (f.Home == t.Id || f.Away == t.Id))
                        .Select(f => (f, s: data.State(f)))
                        .OrderBy(x => x.s.KickOff)
                        .Select(x => new { sport_event = SportEvent(data, x.f, x.s, lang), sport_event_status = Status(x.f, x.s) })
                        .ToList(),
                });
            });

            // Clubs newest last, as the service lists them: the earlier clubs the data names, then the
            // current one, joined when the last earlier spell ended or, with none, in the summer he turned 18.
            app.MapGet("/api/PlayerV2/PlayerProfile/{lang}", (string lang, string player) =>
            {
                var p = data.Players.FirstOrDefault(x => x.Id == DataSet.IdOf(player));
                if (p == null)
                {
                    return ApiServer.Envelope(null, "NOT_FOUND", "No such player.");
                }
                var earlier = detail["careers"].FirstOrDefault(c => (int)c["player"] == p.Id)?["clubs"] ?? new JArray();
                var roles = earlier.Select(c => new
                {
                    type = "player",
                    active = false,
                    competitor = Competitor(data, (int)c["team"], null, lang),
                    start_date = (string)c["from"],
                    end_date = (string)c["to"],
                    jersey_number = (int)c["shirt"],
                }).ToList();
                var joined = earlier.Any() ? DateTime.Parse((string)earlier.Last()["to"]).AddDays(1) : new DateTime(DateTime.Parse(p.Born).Year + 18, 7, 1);
                roles.Add(new { type = "player", active = true, competitor = Competitor(data, p.TeamId, null, lang), start_date = joined.ToString("yyyy-MM-dd"), end_date = (string)null, jersey_number = p.Shirt });
                return ApiServer.Envelope(new
                {
                    generated_at = data.Clock(),
                    player = new
                    {
                        id = "sr:player:" + p.Id,
                        name = p.Name,
                        type = Position(data, p),
                        date_of_birth = p.Born,
                        nationality = p.Nationality,
                        country_code = p.Nationality,
                        height = p.Height,
                        weight = p.Weight,
                        jersey_number = p.Shirt,
                    },
                    competitors = new[] { Competitor(data, p.TeamId, null, lang) },
                    roles,
                });
            });
        }

        static IResult WithMatch(DataSet data, string eventId, Func<Fixture, MatchState, object> answer)
        {
            var f = data.Fixture(DataSet.IdOf(eventId));
            return f == null || f.Sport != "soccer" ? ApiServer.Envelope(null, "NOT_FOUND", "No such football match.") : ApiServer.Envelope(answer(f, data.State(f)));
        }

        static List<Player> Squad(DataSet data, int team) => data.Players.Where(p => p.TeamId == team).ToList();

        /// <summary>The data's position letter in the service's words, by the player's sport.</summary>
        static string Position(DataSet data, Player p)
        {
            var names = data.Team(p.TeamId).Sport == "basketball" ? BasketballPositions : SoccerPositions;
            return names.TryGetValue(p.Pos ?? "", out var name) ? name : null;
        }

        static readonly Dictionary<string, string> SoccerPositions = new Dictionary<string, string>
        {
            ["G"] = "goalkeeper", ["D"] = "defender", ["M"] = "midfielder", ["F"] = "forward",
        };

        static readonly Dictionary<string, string> BasketballPositions = new Dictionary<string, string>
        {
            ["G"] = "guard", ["F"] = "forward", ["C"] = "center",
        };

        static object PlayerRef(DataSet data, int id, string type)
        {
            return new { id = "sr:player:" + id, name = data.Players.FirstOrDefault(p => p.Id == id)?.Name, type };
        }

        static object Competitor(DataSet data, int id, string qualifier, string lang)
        {
            var team = data.Team(id);
            return new { id = "sr:competitor:" + id, name = DataSet.Text(team.Name, lang), abbreviation = team.Abbr, country_code = team.CountryCode, qualifier };
        }

        static string Side(Fixture f, int team) => f.Home == team ? "home" : "away";

        static string Other(Fixture f, int team) => f.Home == team ? "away" : "home";

        static int Goals(MatchState s, string side) => side == "home" ? s.Home : s.Away;

        /// <summary>The team's ended matches of the season, oldest first.</summary>
        static List<(Fixture f, MatchState s)> Played(DataSet data, int team, int league)
        {
            return data.SeasonFixtures(data.League(league)).Where(f => f.Home == team || f.Away == team)
                .Select(f => (f, s: data.State(f)))
                .Where(x => x.s.Status == "ended")
                .ToList();
        }

        static object SportEvent(DataSet data, Fixture f, MatchState s, string lang)
        {
            var league = data.League(f.LeagueId);
            var home = data.Team(f.Home);
            return new
            {
                id = "sr:sport_event:" + f.Id,
                start_time = s.KickOff,
                start_time_confirmed = true,
                competitors = new[] { Competitor(data, f.Home, "home", lang), Competitor(data, f.Away, "away", lang) },
                sport_event_context = new
                {
                    sport = new { id = "sr:sport:1", name = "Soccer" },
                    category = new { id = "sr:category:" + league.CategoryId, name = DataSet.Text(league.Country, lang), country_code = league.CountryCode },
                    competition = new { id = "sr:competition:" + league.TournamentId, name = DataSet.Text(league.Name, lang) },
                    season = new { id = "sr:season:" + league.Id, name = DataSet.Text(league.Name, lang) + " " + league.Season, year = league.Season, competition_id = "sr:competition:" + league.TournamentId },
                    round = new { number = f.Round },
                    groups = new[] { new { id = league.GroupId(f.Group), name = league.GroupName(f.Group, lang) } },
                },
                venue = string.IsNullOrEmpty(home.Venue) ? null : new { name = home.Venue, city_name = home.City, country_code = home.CountryCode },
                sport_event_conditions = new
                {
                    referees = f.Referee == null ? null : new[] { new { name = f.Referee, type = "main_referee" } },
                    attendance = s.Status == "not_started" ? null : new { count = f.Attendance },
                },
            };
        }

        /// <summary>Status "not_started", "live" or "ended"; match_status also tells the half.</summary>
        static object Status(Fixture f, MatchState s)
        {
            var started = s.Status != "not_started";
            var periods = new List<object>();
            if (started)
            {
                periods.Add(new { home_score = s.HomeHalf, away_score = s.AwayHalf, type = "regular_period", number = 1 });
            }
            if (s.Status == "ended" || (s.Status == "live" && s.Minute != "İY" && int.Parse(s.Minute) > 45))
            {
                periods.Add(new { home_score = s.Home - s.HomeHalf, away_score = s.Away - s.AwayHalf, type = "regular_period", number = 2 });
            }
            return new
            {
                status = s.Status,
                match_status = s.Status != "live" ? s.Status : s.Minute == "İY" ? "halftime" : periods.Count == 2 ? "2nd_half" : "1st_half",
                home_score = s.Home,
                away_score = s.Away,
                clock = s.Status == "live" && s.Minute != "İY" ? new { played = s.Minute + ":00" } : null,
                period_scores = periods,
                winner_id = s.Status != "ended" || s.Home == s.Away ? null : "sr:competitor:" + (s.Home > s.Away ? f.Home : f.Away),
                match_tie = s.Status == "ended" && s.Home == s.Away,
            };
        }

        /// <summary>One side's match statistics (0 home, 1 away) so far: counts grow with the minutes played.</summary>
        static object Totals(DataSet data, Fixture f, MatchState s, int side, string lang)
        {
            int Stat(string name) => f.Stats[name] == null ? 0 : name == "possession" ? (int)f.Stats[name][side] : (int)Math.Floor((int)f.Stats[name][side] * s.Played);
            int Count(string type) => s.Events.Count(e => e.Type == type && e.Side == (side == 0 ? "home" : "away"));
            return new
            {
                id = "sr:competitor:" + (side == 0 ? f.Home : f.Away),
                name = DataSet.Text(data.Team(side == 0 ? f.Home : f.Away).Name, lang),
                qualifier = side == 0 ? "home" : "away",
                statistics = new
                {
                    ball_possession = Stat("possession"),
                    shots_total = Stat("shots"),
                    shots_on_target = Stat("shotsOnTarget"),
                    corner_kicks = Stat("corners"),
                    fouls = Stat("fouls"),
                    offsides = Stat("offsides"),
                    shots_saved = Stat("saves"),
                    yellow_cards = Count("yellow_card"),
                    red_cards = Count("red_card"),
                },
            };
        }
    }
}
