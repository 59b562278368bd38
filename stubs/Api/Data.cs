// The backend stand-in's data set: data/*.json read once, and the match clock that turns a fixture's
// day offset and kick-off into its status, minute and score at the moment of the request.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalraren.Api
{
    public class League
    {
        public int Id { get; set; }
        public int TournamentId { get; set; }
        public string Sport { get; set; }
        public string Type { get; set; }
        public int CategoryId { get; set; }
        public Dictionary<string, string> Country { get; set; }
        public string CountryCode { get; set; }
        public Dictionary<string, string> Name { get; set; }
        public string Season { get; set; }
        public int Round { get; set; }
        public List<string> Groups { get; set; }

        public string Flag => "https://flags.example/main_flags/" + CategoryId + ".png";

        /// <summary>"Super Lig 2023/2024"; a name that already ends with the season ("Euro 2020") stays as it is.</summary>
        public string SeasonName(string lang)
        {
            var name = DataSet.Text(Name, lang);
            return name.EndsWith(Season) ? name : name + " " + Season;
        }

        /// <summary>"sr:group:584280" for the first group of 58428; a league without groups has one, numbered 0.</summary>
        public string GroupId(string group)
        {
            return "sr:group:" + (Id * 10 + (group == null ? 0 : Groups.IndexOf(group)));
        }

        /// <summary>"Euro 2020, Group A"; a league without groups is named after its season.</summary>
        public string GroupName(string group, string lang)
        {
            return SeasonName(lang) + (group == null ? "" : ", Group " + group);
        }
    }

    public class Team
    {
        public int Id { get; set; }
        public string Sport { get; set; }
        public Dictionary<string, string> Name { get; set; }
        public string Abbr { get; set; }
        public string CountryCode { get; set; }
        public List<int> Leagues { get; set; }
        public string Venue { get; set; }
        public string City { get; set; }
        public string Manager { get; set; }
        public int Founded { get; set; }
        public string Formation { get; set; }
    }

    public class Player
    {
        public int Id { get; set; }
        public int TeamId { get; set; }
        public string Name { get; set; }
        public int Shirt { get; set; }
        public string Pos { get; set; }
        public string Nationality { get; set; }
        public string Born { get; set; }
        public int Height { get; set; }
        public int Weight { get; set; }
        public int Apps { get; set; }
        public int Goals { get; set; }
        public double Assists { get; set; }
        public int Yellow { get; set; }
        public int Red { get; set; }
        public int Minutes { get; set; }
        public double Points { get; set; }
        public double Rebounds { get; set; }
    }

    public class MatchEvent
    {
        public int Minute { get; set; }
        public string Type { get; set; }
        public string Side { get; set; }
        public int Player { get; set; }
        public int? Assist { get; set; }
        public int? PlayerOut { get; set; }
        /// <summary>"head" for a headed goal; other goals are by foot.</summary>
        public string By { get; set; }

        public bool IsGoal => Type == "goal" || Type == "penalty_goal" || Type == "own_goal";
    }

    public class Fixture
    {
        public int Id { get; set; }
        public string Sport { get; set; }
        public int LeagueId { get; set; }
        public int Round { get; set; }
        public string Group { get; set; }
        public int Home { get; set; }
        public int Away { get; set; }
        /// <summary>Days from the server's start date.</summary>
        public int Day { get; set; }
        /// <summary>Kick-off "HH:mm" on that day.</summary>
        public string Time { get; set; }
        /// <summary>Kick-off in minutes from the server's start (today's matches), so some are always live.</summary>
        public int? StartsIn { get; set; }
        public string IddaaCode { get; set; }
        public bool LiveOdds { get; set; }
        public bool Game { get; set; }
        public List<MatchEvent> Events { get; set; } = new List<MatchEvent>();
        public JObject Stats { get; set; }
        public string Referee { get; set; }
        public int Attendance { get; set; }
        public JObject Probabilities { get; set; }
        public List<int[]> Quarters { get; set; }
    }

    /// <summary>What a fixture looks like at one moment.</summary>
    public class MatchState
    {
        public DateTime KickOff { get; set; }
        public string Status { get; set; }
        /// <summary>Match minute for the list ("34", "İY" at half time; basketball "Q2 05:00"), empty when not live.</summary>
        public string Minute { get; set; }
        public int Home { get; set; }
        public int Away { get; set; }
        public int HomeHalf { get; set; }
        public int AwayHalf { get; set; }
        public int HomeRed { get; set; }
        public int AwayRed { get; set; }
        /// <summary>Events that have happened (all of them once ended).</summary>
        public List<MatchEvent> Events { get; set; }
        /// <summary>Share of the match played, 0..1.</summary>
        public double Played { get; set; }
        /// <summary>Basketball: points per quarter so far.</summary>
        public List<int[]> Quarters { get; set; }
    }

    public class DataSet
    {
        public List<League> Leagues;
        public List<Team> Teams;
        public List<Player> Players;
        /// <summary>The current seasons' fixtures: the ones the day lists, team pages, meetings and games read.</summary>
        public List<Fixture> Fixtures;
        /// <summary>An earlier season's fixtures: read only by that season's answers and its matches' own pages.</summary>
        public List<Fixture> EarlierFixtures;
        public JArray Standings, News, Authors, Coupons, TopLists, Users, Games, Slides, Ads;
        public JObject Content;

        /// <summary>The moment the day offsets and StartsIn count from.</summary>
        public DateTime Anchor;
        /// <summary>The server's clock; tests may replace it to let time pass.</summary>
        public Func<DateTime> Clock = () => DateTime.Now;

        public static readonly string[] Languages = { "tr", "en", "es", "ru" };

        public static DataSet Load(string folder)
        {
            T Read<T>(string name) => JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(folder, name)));
            var now = DateTime.Now;
            var set = new DataSet
            {
                Leagues = Read<List<League>>("leagues.json"),
                Teams = Read<List<Team>>("teams.json"),
                Players = Read<List<Player>>("players.json"),
                Fixtures = Read<List<Fixture>>("fixtures.json"),
                Standings = Read<JArray>("standings.json"),
                News = Read<JArray>("news.json"),
                Authors = Read<JArray>("authors.json"),
                Coupons = Read<JArray>("coupons.json"),
                TopLists = Read<JArray>("toplists.json"),
                Users = Read<JArray>("users.json"),
                Games = Read<JArray>("games.json"),
                Slides = Read<JArray>("slides.json"),
                Ads = Read<JArray>("ads.json"),
                Content = Read<JObject>("content.json"),
                Anchor = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0),
            };
            set.EarlierFixtures = set.Fixtures.Where(f => !set.Current(set.League(f.LeagueId))).ToList();
            set.Fixtures = set.Fixtures.Except(set.EarlierFixtures).ToList();
            return set;
        }

        /// <summary>The request's language if the data has it, else English.</summary>
        public static string Lang(string lang)
        {
            lang = (lang ?? "").Split('-')[0].ToLowerInvariant();
            return Languages.Contains(lang) ? lang : "en";
        }

        public static string Text(Dictionary<string, string> names, string lang)
        {
            return names.TryGetValue(Lang(lang), out var s) ? s : names["en"];
        }

        public static JToken Text(JToken byLang, string lang)
        {
            return byLang[Lang(lang)] ?? byLang["en"];
        }

        /// <summary>N from "sr:sport_event:N" (or any "sr:kind:N") or N; 0 when neither.</summary>
        public static int IdOf(string id)
        {
            return int.TryParse((id ?? "").Split(':').Last(), out var n) ? n : 0;
        }

        /// <summary>A "yyyy-MM-dd" date.</summary>
        public static bool TryDay(string date, out DateTime day)
        {
            return DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day);
        }

        /// <summary>The "yyyy-MM-dd" date asked for, else the server's today.</summary>
        public DateTime Day(string date) => TryDay(date, out var d) ? d : Clock().Date;

        public League League(int id) => Leagues.FirstOrDefault(l => l.Id == id);

        /// <summary>Whether the league is its competition's newest season (an earlier one has the same TournamentId).</summary>
        public bool Current(League league) => !Leagues.Any(l => l.TournamentId == league.TournamentId && string.CompareOrdinal(l.Season, league.Season) > 0);

        /// <summary>The league with this season id if it is of this sport, else null.</summary>
        public League Season(int? id, string sport)
        {
            var league = League(id ?? 0);
            return league != null && league.Sport == sport ? league : null;
        }

        /// <summary>A season's fixtures by kick-off.</summary>
        public IEnumerable<Fixture> SeasonFixtures(League league)
        {
            return Fixtures.Concat(EarlierFixtures).Where(f => f.LeagueId == league.Id).OrderBy(f => KickOff(f)).ThenBy(f => f.Id);
        }

        public Team Team(int id) => Teams.FirstOrDefault(t => t.Id == id);
        public Fixture Fixture(int id) => Fixtures.Concat(EarlierFixtures).FirstOrDefault(f => f.Id == id);

        public DateTime KickOff(Fixture f)
        {
            if (f.StartsIn != null)
            {
                var k = Anchor.AddMinutes(f.StartsIn.Value);
                var first = Anchor.Date.AddDays(f.Day);
                var last = first.AddMinutes(24 * 60 - 1);
                return k < first ? first : k > last ? last : k;
            }
            return Anchor.Date.AddDays(f.Day) + TimeSpan.Parse(f.Time);
        }

        /// <summary>
        /// Football: 45 minutes, 15 minutes half time, 45 minutes and a few added: ended 110 minutes after
        /// kick-off. Basketball: four quarters of 20 real minutes with 5-minute breaks: ended after 95.
        /// </summary>
        public MatchState State(Fixture f)
        {
            var s = new MatchState { KickOff = KickOff(f), Minute = "", Events = new List<MatchEvent>() };
            var elapsed = (int)Math.Floor((Clock() - s.KickOff).TotalMinutes);
            if (f.Sport == "basketball")
            {
                s.Quarters = new List<int[]>();
                s.Status = elapsed < 0 ? "not_started" : elapsed >= 95 ? "ended" : "live";
                for (int q = 0; q < 4 && elapsed >= 0; q++)
                {
                    var inQuarter = Math.Min(elapsed - q * 25, 20);
                    if (inQuarter < 0)
                    {
                        break;
                    }
                    s.Quarters.Add(new[] { f.Quarters[q][0] * inQuarter / 20, f.Quarters[q][1] * inQuarter / 20 });
                    if (s.Status == "live")
                    {
                        s.Minute = inQuarter < 20 ? string.Format("Q{0} {1:00}:00", q + 1, 10 - inQuarter / 2) : "Q" + (q + 1) + " 00:00";
                    }
                }
                s.Home = s.Quarters.Sum(x => x[0]);
                s.Away = s.Quarters.Sum(x => x[1]);
                if (s.Quarters.Count >= 2)
                {
                    s.HomeHalf = s.Quarters[0][0] + s.Quarters[1][0];
                    s.AwayHalf = s.Quarters[0][1] + s.Quarters[1][1];
                }
                s.Played = Math.Clamp(elapsed / 95.0, 0, 1);
                return s;
            }

            int minute;
            if (elapsed < 0)
            {
                s.Status = "not_started";
                minute = 0;
            }
            else if (elapsed >= 110)
            {
                s.Status = "ended";
                minute = 120;
            }
            else
            {
                s.Status = "live";
                if (elapsed < 45)
                {
                    minute = elapsed + 1;
                }
                else if (elapsed < 60)
                {
                    minute = 45;
                    s.Minute = "İY";
                }
                else
                {
                    minute = Math.Min(elapsed - 14, 90);
                }
                if (s.Minute == "")
                {
                    s.Minute = minute.ToString();
                }
            }
            s.Played = Math.Min(minute, 90) / 90.0;
            s.Events = f.Events.Where(e => e.Minute <= minute).ToList();
            foreach (var e in s.Events)
            {
                var home = e.Side == "home";
                if (e.IsGoal)
                {
                    if (home) s.Home++; else s.Away++;
                    if (e.Minute <= 45)
                    {
                        if (home) s.HomeHalf++; else s.AwayHalf++;
                    }
                }
                if (e.Type == "red_card")
                {
                    if (home) s.HomeRed++; else s.AwayRed++;
                }
            }
            return s;
        }
    }
}
