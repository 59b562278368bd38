/*
 * Shows one football match as a tabbed page: a header with teams, score and state, and panels for
 * details, timeline, line-ups, statistics, head-to-head, standings, missing players, facts and
 * prediction. The constructor sets an item template on each list and picks the opening tab through
 * Button_Clicked. It then starts the loaders without awaiting them, so each list fills whenever
 * its reply arrives. Each loader asks one web service in the UI language, deserializes the JSON
 * and builds row models with alternating backgrounds. The summary loader stores the team, season
 * and group ids in fields and only then starts the prediction, head-to-head and standings loaders,
 * which read those fields. Most loaders end in an empty catch, so a failed request leaves its
 * panel as it was.
 */
using jalraren.Models;
using static jalraren.Models.FunFactModel;
using static jalraren.Models.CustomTeamFormationModel;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        /// <summary>
        /// The bare event number. Every loader's query uses it, and GetPrediction compares it
        /// against the service's ids after adding the prefix back.
        /// </summary>
        string eventId;
        /// <summary>
        /// The bare season number from the summary. It stays null until ExecuteEventSummaryCommand
        /// has parsed it, which is why the prediction and standings are started only from there.
        /// </summary>
        string seasonId;
        /// <summary>
        /// The "0" default stays when the summary lists no groups. The standings lookup then uses a
        /// group with that id, or else the table's first group.
        /// </summary>
        string groupId = "0";
        string status;
        string statistics;
        /// <summary>
        /// An empty or null code takes the odds tab away in the constructor. Earlier meetings
        /// opened from the head-to-head list pass an empty code, so they never show odds.
        /// </summary>
        string IddaaCodes;
        string IddaaType;
        string IsIddaaLive;
        /// <summary>
        /// Starts false, so the first tap of sclmtSoccerTapped shows the tracker.
        /// </summary>
        bool lmtIsVisible;
        Grid view;
        bool iddaaSelected;
        double scrollX;
        Button lastbtn;
        /// <summary>
        /// Bare competitor numbers set by the summary. The head-to-head query sends them bare, and
        /// the standings add "sr:competitor:" back before comparing.
        /// </summary>
        string homeTeamId;
        string awayTeamId;

        /// <summary>
        /// Every caller passes the event as "sr:sport_event:N"; only N is kept, since GetFunFact
        /// sends it bare and GetPrediction adds the prefix back. iddaaType is "SOCCER" or the
        /// caller's odds type; iddaaOpen opens the odds tab first.
        /// </summary>
        public NewCouruselViewTest(string eventId, string status, string statistics, string iddaaCode, string iddaaType, string isIddaaLive, bool iddaaOpen)
        {
            InitializeComponent();
            // For example, "sr:sport_event:123" keeps "123". A value with no colon comes through
            // whole, because Split then gives a single part.
            this.eventId = eventId.Split(':').Last();
            this.status = status;
            this.statistics = statistics;
            IddaaCodes = iddaaCode;
            IddaaType = iddaaType;
            IsIddaaLive = isIddaaLive;

            // Templates are set before any loader runs, so every row a loader later supplies is
            // drawn with them.
            lstMatchDetail.ItemTemplate = CreateMenuItemTemplate();
            lstTimeline.ItemTemplate = (DataTemplate)LoadDataTemplate();
            lstTeam.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            // StarterRow and HeadToHeadRow build their cells from an instance that holds this page
            // in root. The other lists use methods of the page itself.
            lstTeam.ItemTemplate = new DataTemplate(new StarterRow { root = this }.LoadDataTemplate);
            lstTeamSubstitute.GroupHeaderTemplate = CreateSubstitutesHeaderTemplate();
            lstTeamSubstitute.ItemTemplate = new DataTemplate(CreatePlayerCell);
            lststatistics.ItemTemplate = new DataTemplate(CreateStatisticCell);
            lstH2h.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstH2h.ItemTemplate = new DataTemplate(new HeadToHeadRow { root = this }.LoadDataTemplate);
            lstStanding.ItemTemplate = CreateStandingItemTemplate();
            lstStandingColor.ItemTemplate = CreateStatusItemTemplate();
            lstMissingPlayers.ItemTemplate = CreateNameTeamTemplate();
            FunFactList.ItemTemplate = CreateStatementTemplate();
            lstForum.ItemTemplate = new DataTemplate(new ForumMessageRow().LoadDataTemplate);

            // Calling the tab handler directly opens the details tab and hides every other panel
            // before any data arrives. The odds tab may take over just below.
            Button_Clicked(detaybtn, EventArgs.Empty);
            // Without an iddaa code the odds tab is taken out of the strip.
            if (string.IsNullOrEmpty(IddaaCodes))
            {
                RemoveTabButton(iddaafrm);
            }
            else
            {
                // The odds panel is loaded before iddaaOpen is honoured, so Button_Clicked then
                // finds view set and can show it.
                LoadIddaaPage();
                if (iddaaOpen)
                {
                    Button_Clicked(iddaabtn, EventArgs.Empty);
                }
            }
            // The loaders are started without awaiting; the discards let the constructor return at
            // once, and each loader catches its own exceptions. These four share only eventId, so
            // their order does not matter.
            _ = ExecuteEventSummaryCommand(this.eventId);
            _ = ExecuteEventTimelineCommand(this.eventId);
            _ = ExecuteEventLineUpCommand(this.eventId);
            _ = ExecuteMissingPlayersCommand(this.eventId);
            // GetFunFact is async void and runs alongside GetPrediction. Both set teamAdversites'
            // visibility, so whichever finishes last decides it.
            GetFunFact();
        }

        /// <summary>
        /// Shared by every tab button: the tapped tab's frame is highlighted and only its panel in
        /// grid is shown. The odds panel (view) exists once LoadIddaaPage has run.
        /// </summary>
        void Button_Clicked(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // Every frame in btnlayout is cleared first, so only the tapped tab's frame keeps the
            // colour.
            foreach (View frm in btnlayout.Children)
            {
                frm.BackgroundColor = Color.Transparent;
            }
            ((View)btn.Parent).BackgroundColor = Color.DarkGoldenrod;
            lastbtn = btn;
            // Each panel is compared with its own button. A new tab needs its own line here, or
            // its panel never hides.
            detaytab.IsVisible = btn == detaybtn;
            istatistiktab.IsVisible = btn == istatistikbtn;
            kadrotab.IsVisible = btn == kadrobtn;
            puantab.IsVisible = btn == puanbtn;
            karsilastirmatab.IsVisible = btn == karsilastirmabtn;
            forumtab.IsVisible = btn == forumbtn;
            if (view != null)
            {
                view.IsVisible = btn == iddaabtn;
            }
        }

        /// <summary>
        /// Starts or pauses the live match tracker.
        /// </summary>
        void sclmtSoccerTapped(object sender, EventArgs e)
        {
            // The label and icon show what the next tap will do: pause while the tracker is
            // showing, play while it is hidden.
            lmtIsVisible = !lmtIsVisible;
            lblLmtText.Text = lmtIsVisible ? AppResources.DURDUR : AppResources.BASLAT;
            lmtImage.Source = lmtIsVisible ? "lmtpause.png" : "lmtplay.png";
            lmtSoccer.IsVisible = lmtIsVisible;
        }

        /// <summary>
        /// A timeline row that names a player opens that player's profile.
        /// </summary>
        async void lstTimelineTap_Tapped(object sender, EventArgs e)
        {
            // The sender is the tapped element, and its BindingContext is the row model. A row
            // with no playerId does nothing.
            var row = (CustomTimelineModel)((BindableObject)sender).BindingContext;
            if (!string.IsNullOrEmpty(row.playerId))
            {
                await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
            }
        }

        /// <summary>
        /// A starter row opens the player's profile.
        /// </summary>
        async void lstTeamTab_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTeamFormationModel.CustomTeamFormation)((BindableObject)sender).BindingContext;
            // Every line-up row is built with the player's full id, so no empty check is made
            // here.
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        /// <summary>
        /// A substitute row opens the player's profile.
        /// </summary>
        async void lstTeamTab2_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTeamFormationModel.CustomTeamFormation)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        /// <summary>
        /// A head-to-head row opens that earlier meeting.
        /// </summary>
        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            var row = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            // row.eventId keeps its "sr:sport_event:" prefix, which the new page strips. The empty
            // iddaa code drops its odds tab, and false leaves the details tab open first.
            await Navigation.PushAsync(new NewCouruselViewTest(row.eventId, "", "", "", "SOCCER", "", false));
        }

        /// <summary>
        /// A missing-player row opens the player's profile.
        /// </summary>
        async void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            var row = (MissingPlayerModel.PlayerTeam)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.Id, row.Name));
        }

        /// <summary>
        /// Loads the match summary and fills the header (teams, score, state), the match details and
        /// the statistics; its season, group and teams then give the prediction, the head-to-head and
        /// the standings.
        /// Any failure leaves the page as it was.
        /// </summary>
        public async Task ExecuteEventSummaryCommand(string eventId)
        {
            try
            {
                HttpClient client = new HttpClient();
                // Only the language part of the culture name is sent, e.g. "tr-TR" becomes "tr".
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // A null reply or Value stops here before any field is set. The ids then stay
                // unset, and none of the dependent loaders is started.
                var summary = JsonConvert.DeserializeObject<SoccerEventSummaryModel.RootSoccerEvent>(await client.GetStringAsync("https://api.example/api/SoccerV2/EventSummary/" + lang + "?EventId=" + eventId));
                if (summary == null || summary.Value == null)
                {
                    return;
                }
                var sportEvent = summary.Value.sport_event;
                var eventStatus = summary.Value.sport_event_status;
                // Competitor and season ids come as "sr:competitor:N" and "sr:season:N"; only N is kept.
                homeTeamId = sportEvent.competitors[0].id.Split(':').Last();
                awayTeamId = sportEvent.competitors[1].id.Split(':').Last();
                seasonId = sportEvent.sport_event_context.season.id.Split(':').Last();
                // The group id is kept whole, unlike the other ids, because
                // ExecuteMatchStandingCommand compares it with the table's own group ids.
                if (sportEvent.sport_event_context.groups != null && sportEvent.sport_event_context.groups.Count > 0)
                {
                    groupId = sportEvent.sport_event_context.groups[0].id;
                }
                // Index 0 is treated as home and index 1 as away throughout. A summary with fewer
                // than two competitors throws, and the catch leaves the header partly filled.
                lblhomeTeamName.Text = sportEvent.competitors[0].name;
                lblawayTeamName.Text = sportEvent.competitors[1].name;
                imghomeTeamLogo.Source = "https://images.example/images/Soccer/teams/" + homeTeamId + ".png";
                imgawayTeamLogo.Source = "https://images.example/images/Soccer/teams/" + awayTeamId + ".png";
                lblSeasonLeague.Text = sportEvent.sport_event_context.season.name;

                // Before kick-off the score line holds the start time. Once started it holds the
                // score, with the minute (or HT / FT) above it and the first-half score below.
                if (eventStatus.status == "not_started")
                {
                    lblState.Text = AppResources.BASLAMADI;
                    lblMainScore.Text = sportEvent.start_time.ToString("HH:mm");
                }
                else
                {
                    lblMainScore.Text = eventStatus.home_score + " - " + eventStatus.away_score;
                    // Halftime is tested first, so at the break the halftime text shows instead of
                    // a minute, whatever status says.
                    if (eventStatus.match_status == "halftime")
                    {
                        lblState.Text = AppResources.IY_ILK_YARI;
                    }
                    else if (eventStatus.status == "live")
                    {
                        // The clock reads "62:00"; the minute is its first part.
                        lblState.Text = eventStatus.clock.played.Split(':')[0] + "'";
                    }
                    else
                    {
                        // Every started status that is neither halftime nor live lands here.
                        lblState.Text = AppResources.MS_MAC_SONUCU;
                    }
                    // The label is made visible only once a period score exists. Until then it
                    // keeps whatever visibility the page gave it.
                    if (eventStatus.period_scores != null && eventStatus.period_scores.Count > 0)
                    {
                        lblHomeHafTimeScore.Text = "( " + eventStatus.period_scores[0].home_score + " - " + eventStatus.period_scores[0].away_score + " )";
                        lblHomeHafTimeScore.IsVisible = true;
                    }
                }

                // The season row, with the category's flag, and the kick-off row are always
                // present. Venue and referee rows are added only when the reply has them.
                var details = new List<CustomMatchDetailModel>
                {
                    new CustomMatchDetailModel { imagePath = "https://images.example/images/General/country/" + sportEvent.sport_event_context.category.id.Split(':').Last() + ".png", labelText = sportEvent.sport_event_context.season.name },
                    new CustomMatchDetailModel { imagePath = "livenewicon.png", labelText = sportEvent.start_time.ToString("dd MM yyyy HH:mm") }
                };
                if (sportEvent.venue != null)
                {
                    details.Add(new CustomMatchDetailModel { imagePath = "matchvenue.png", labelText = sportEvent.venue.name + ", " + sportEvent.venue.city_name });
                }
                if (sportEvent.sport_event_conditions != null && sportEvent.sport_event_conditions.referees != null && sportEvent.sport_event_conditions.referees.Count > 0)
                {
                    details.Add(new CustomMatchDetailModel { imagePath = "referee.png", labelText = sportEvent.sport_event_conditions.referees[0].name });
                }
                // Rows alternate grey and white, starting with grey.
                for (int i = 0; i < details.Count; i++)
                {
                    details[i].itembgcolor = i % 2 == 0 ? "#d1d8e0" : "#FFFFFF";
                }
                lstMatchDetail.ItemsSource = details;
                // The height is set by hand from the row count: four rows give 160.
                lstMatchDetail.HeightRequest = details.Count * 40;

                // Statistics come once the match has started.
                if (summary.Value.statistics != null)
                {
                    // competitors[0] and [1] of the totals are treated as home and away, matching
                    // the header.
                    var home = summary.Value.statistics.totals.competitors[0].statistics;
                    var away = summary.Value.statistics.totals.competitors[1].statistics;
                    lststatistics.ItemsSource = new List<CustomStatisticModel>
                    {
                        StatisticRow(AppResources.TOPA_SAHIP_OLMA, Convert.ToInt32(home.ball_possession), Convert.ToInt32(away.ball_possession), "%"),
                        StatisticRow(AppResources.SUT, home.shots_total, away.shots_total, ""),
                        StatisticRow(AppResources.ISABETLI_SUT, home.shots_on_target, away.shots_on_target, ""),
                        StatisticRow(AppResources.KORNER, home.corner_kicks, away.corner_kicks, ""),
                        StatisticRow(AppResources.FAUL, home.fouls, away.fouls, ""),
                        StatisticRow(AppResources.OFSAYT, home.offsides, away.offsides, ""),
                        StatisticRow(AppResources.KURTARIS, home.shots_saved, away.shots_saved, ""),
                        StatisticRow(AppResources.SARI_KART, home.yellow_cards, away.yellow_cards, ""),
                        StatisticRow(AppResources.KIRMIZI_KART, home.red_cards, away.red_cards, "")
                    };
                }

                // GetPrediction is async void and runs beside the head-to-head. The head-to-head
                // is awaited before the standings start. All three read the ids set above.
                GetPrediction();
                await ExecuteH2hCommand();
                await ExecuteMatchStandingCommand();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One statistics row. Each bar is that side's share of the two values, so 6 and 2 give 0.75
        /// and 0.25; two zeros give empty bars.
        /// </summary>
        static CustomStatisticModel StatisticRow(string name, int home, int away, string prefix)
        {
            // total is a double, so home / total divides in floating point; integer division would
            // turn 6 / 8 into 0.
            double total = home + away;
            return new CustomStatisticModel
            {
                statName = name,
                hstatItem = prefix + home,
                astatItem = prefix + away,
                hstatValue = total == 0 ? 0 : home / total,
                astatValue = total == 0 ? 0 : away / total
            };
        }

        /// <summary>
        /// Loads the timeline: goals, cards and substitutions, newest first, each on its team's side
        /// with the minute between. A row keeps its player for lstTimelineTap_Tapped.
        /// </summary>
        public async Task ExecuteEventTimelineCommand(string eventId)
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var timeline = JsonConvert.DeserializeObject<SportEventTimelineModel.RootSportEventTimeline>(await client.GetStringAsync("https://api.example/api/SoccerV2/EventTimeline/" + lang + "?EventId=" + eventId));
                if (timeline == null || timeline.Value == null || timeline.Value.timeline == null)
                {
                    return;
                }
                var rows = new List<CustomTimelineModel>();
                // Events are sorted by match_time, highest first, before filtering. Events in the
                // same minute keep the service's order, because OrderByDescending is stable.
                foreach (var item in timeline.Value.timeline.OrderByDescending(x => x.match_time))
                {
                    // Events without a player (period starts and ends) are not listed.
                    if (item.players == null || item.players.Count == 0)
                    {
                        continue;
                    }
                    // Only the first player names the row and is the one whose profile opens on a
                    // tap; a substitution adds the second player to the text only.
                    var player = item.players[0];
                    string icon;
                    string text = player.name;
                    switch (item.type)
                    {
                        case "score_change":
                            icon = "goal.png";
                            // A goal by any method other than these two gets no suffix.
                            if (item.method == "penalty")
                            {
                                text += " (" + AppResources.PEN_PENALTI + ")";
                            }
                            else if (item.method == "own_goal")
                            {
                                text += " (" + AppResources.KK_KENDI_KALESINE + ")";
                            }
                            break;
                        case "yellow_card":
                            icon = "yellowcard.png";
                            break;
                        case "red_card":
                        case "yellow_red_card":
                            icon = "redcard.png";
                            break;
                        case "substitution":
                            // The player coming on first, then the one going off.
                            icon = "substitution.png";
                            if (item.players.Count > 1)
                            {
                                text += " / " + item.players[1].name;
                            }
                            break;
                        // Types not listed above skip the row. Every case that reaches the row
                        // sets icon.
                        default:
                            continue;
                    }
                    // Anything other than "home", including a missing competitor, goes on the away
                    // side.
                    bool home = item.competitor == "home";
                    rows.Add(new CustomTimelineModel
                    {
                        homeNewsText = home ? text : "",
                        homestateIcon = home ? icon : "",
                        awayNewsText = home ? "" : text,
                        awaystateIcon = home ? "" : icon,
                        matchMinute = item.match_time + "'",
                        evFont = "FontRoboto",
                        lblVisibilty = "True",
                        imgVisibility = "False",
                        playerId = player.id,
                        playerName = player.name,
                        state = item.type
                    });
                }
                lstTimeline.ItemsSource = rows;
                // The timeline rows are 50 units tall.
                lstTimeline.HeightRequest = rows.Count * 50;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the line-ups: each team's starters in lstTeam and its substitutes in
        /// lstTeamSubstitute, one group per team, in the service's order.
        /// </summary>
        public async Task ExecuteEventLineUpCommand(string eventId)
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var lineup = JsonConvert.DeserializeObject<SoccerEventLineupModel.RootSoccerEventLineup>(await client.GetStringAsync("https://api.example/api/SoccerV2/EventLineUps/" + lang + "?EventId=" + eventId));
                if (lineup == null || lineup.Value == null || lineup.Value.lineups == null || lineup.Value.lineups.competitors == null)
                {
                    return;
                }
                var starters = new List<CustomTeamFormationGrouped>();
                var substitutes = new List<CustomTeamFormationGrouped>();
                // Each team adds one group to each list, so both lists show the teams in the same
                // order.
                foreach (var team in lineup.Value.lineups.competitors)
                {
                    var teamStarters = new CustomTeamFormationGrouped { groupText = team.name, groupId = team.id };
                    var teamSubstitutes = new CustomTeamFormationGrouped { groupText = team.name, groupId = team.id };
                    // order sorts each team's players, and the starter flag then splits them
                    // between the two groups.
                    foreach (var player in team.players.OrderBy(x => x.order))
                    {
                        var list = player.starter ? teamStarters : teamSubstitutes;
                        list.Add(new CustomTeamFormation
                        {
                            number = player.jersey_number.ToString(),
                            playerName = player.name,
                            position = PositionName(player.type),
                            // Rows alternate grey and white within each team, starting with grey.
                            itembgcolorhex = list.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                            playerId = player.id,
                            playerImage = "https://images.example/images/Soccer/Players/image_" + player.id.Split(':').Last() + ".png"
                        });
                    }
                    starters.Add(teamStarters);
                    substitutes.Add(teamSubstitutes);
                }
                lstTeam.ItemsSource = starters;
                lstTeamSubstitute.ItemsSource = substitutes;
                // One 40-unit row per player plus 40 for each team's header.
                lstTeam.HeightRequest = starters.Sum(x => x.Count + 1) * 40;
                // For example, two benches of 9 give (10 + 10) * 40 = 800. A team with no
                // substitutes still takes one header row.
                lstTeamSubstitute.HeightRequest = substitutes.Sum(x => x.Count + 1) * 40;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The position in the UI language; a type outside these four gives an empty text.
        /// </summary>
        static string PositionName(string type)
        {
            switch (type)
            {
                case "goalkeeper":
                    return AppResources.KALECI;
                case "defender":
                    return AppResources.DEFANS;
                case "midfielder":
                    return AppResources.ORTA_SAHA;
                case "forward":
                    return AppResources.FORVET;
            }
            return "";
        }

        /// <summary>
        /// Loads the earlier meetings of the two teams before this match (the head-to-head reply of
        /// the simulation query) into one group of lstH2h, newest first. Needs the team ids of the
        /// summary.
        /// </summary>
        public async Task ExecuteH2hCommand()
        {
            try
            {
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // fTeam is the home team and tTeam the away team. The group header reuses the
                // names the summary has already written into the header labels.
                var meetings = await Meetings("https://api.example/api/SoccerV2/SimulationQuery/" + lang + "?fTeam=" + homeTeamId + "&tTeam=" + awayTeamId + "&eventId=" + eventId, lblhomeTeamName.Text + " - " + lblawayTeamName.Text);
                // Null means the reply had no meetings, and the list keeps what it had.
                if (meetings != null)
                {
                    lstH2h.ItemsSource = meetings;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The earlier meetings a simulation query (football or basketball) answers, newest first, as
        /// the one group of a head-to-head list; null when the answer has none.
        /// </summary>
        internal static async Task<List<Customh2hModel.MyArrayGrouped>> Meetings(string url, string groupText)
        {
            // No catch here, so the caller has to handle a failed request or bad JSON.
            var h2h = JsonConvert.DeserializeObject<SimulationModel.RootSimulation>(await new HttpClient().GetStringAsync(url));
            if (h2h == null || h2h.Value == null || h2h.Value.last_meetings == null)
            {
                return null;
            }
            var meetings = new Customh2hModel.MyArrayGrouped { groupText = groupText };
            foreach (var meeting in h2h.Value.last_meetings.OrderByDescending(x => x.sport_event.start_time))
            {
                // meetings.Count is read before Add, so the first meeting is grey and the rest
                // alternate.
                meetings.Add(new Customh2hModel.Customh2hMatchModel
                {
                    eventId = meeting.sport_event.id,
                    eventdate = meeting.sport_event.start_time.ToString("dd.MM.yy"),
                    homeId = meeting.sport_event.competitors[0].id,
                    awayId = meeting.sport_event.competitors[1].id,
                    homeName = meeting.sport_event.competitors[0].name,
                    awayName = meeting.sport_event.competitors[1].name,
                    scoreHome = meeting.sport_event_status.home_score.ToString(),
                    scoreAway = meeting.sport_event_status.away_score.ToString(),
                    itembgcolorhex = meetings.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF"
                });
            }
            // A single group wrapped in a list, because grouped lists take a list of groups.
            return new List<Customh2hModel.MyArrayGrouped> { meetings };
        }

        /// <summary>
        /// Loads the match's league table (season and group of the summary) into lstStanding, the
        /// two teams of the match marked, and the outcome colours (in LeaguesPage's order) into
        /// lstStandingColor.
        /// </summary>
        public async Task ExecuteMatchStandingCommand()
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var table = JsonConvert.DeserializeObject<SeasonTables.RootSeason>(await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/" + lang + "?SeasonId=" + seasonId));
                // Only the first standings entry is read. The group matching groupId is used, or
                // the first group when none matches. An empty groups list throws, and the catch
                // leaves the table as it was.
                var group = table.Value.standings[0].groups.FirstOrDefault(x => x.id == groupId) ?? table.Value.standings[0].groups[0];
                // Colours go to outcomes in the order they first appear in the table. A seventh or
                // later outcome reuses the last colour.
                var colors = new List<string> { "#004682", "#1ea8ec", "#7f0029", "#b8860b", "#bd0000", "#ff4141" };
                // Distinct outcomes in table order. If ranks 1 to 4 share one outcome and rank 5
                // has another, the first outcome gets colours[0] and the second gets colours[1].
                var outcomes = group.standings.Where(x => x.current_outcome != null).Select(x => x.current_outcome).Distinct().ToList();
                var rows = new List<SeasonTables.BasicSeasonTableLast>();
                foreach (var row in group.standings)
                {
                    // The table's ids carry the prefix, so the bare team ids get it back before
                    // comparing.
                    bool matchTeam = row.competitor.id == "sr:competitor:" + homeTeamId || row.competitor.id == "sr:competitor:" + awayTeamId;
                    // The match's two teams get the highlight colour instead of grey or white.
                    // rows.Count counts every earlier row, highlighted ones included, so the
                    // stripes carry on around them.
                    var item = StandingRow(row, "https://images.example/images/Soccer/teams/" + row.competitor.id.Split(':').Last() + ".png", matchTeam ? "#fbc531" : (rows.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF"));
                    if (row.current_outcome != null)
                    {
                        // IndexOf cannot return -1 here, because outcomes holds every non-null
                        // outcome. Math.Min caps the index at the last colour.
                        item.OutComeColor = colors[Math.Min(outcomes.IndexOf(row.current_outcome), colors.Count - 1)];
                    }
                    rows.Add(item);
                }
                lstStanding.ItemsSource = rows;
                // The legend gives each outcome the same colour as its rows, because both look it
                // up by the same index.
                lstStandingColor.ItemsSource = outcomes.Select((x, i) => new StandingColorList { BgColor = colors[Math.Min(i, colors.Count - 1)], Status = x }).ToList();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>One row of a league table as the standings lists show it, no outcome colour.</summary>
        internal static SeasonTables.BasicSeasonTableLast StandingRow(SeasonTables.Standing2 row, string flag, string itembgcolor)
        {
            // Numbers become strings. OutComeColor starts at a default colour, which the caller
            // overwrites when the row has an outcome.
            return new SeasonTables.BasicSeasonTableLast
            {
                id = row.competitor.id,
                Flag = flag,
                ListNum = row.rank.ToString(),
                Team = row.competitor.name,
                Ended = row.played.ToString(),
                Winned = row.win.ToString(),
                Drawed = row.draw.ToString(),
                Lossed = row.loss.ToString(),
                Golaed = row.goals_for.ToString(),
                Eated = row.goals_against.ToString(),
                Averaged = row.goals_diff.ToString(),
                Points = row.points.ToString(),
                OutComeColor = "#f8f8ff",
                itembgcolor = itembgcolor
            };
        }

        /// <summary>
        /// Loads the players the match misses into lstMissingPlayers: one row a player with his
        /// team's name, rows alternating grey and white.
        /// </summary>
        public async Task ExecuteMissingPlayersCommand(string eventId)
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The reply, Value and Competitors are used without checks. A null among them
                // throws, and the catch leaves the list as it was.
                var missing = JsonConvert.DeserializeObject<MissingPlayerModel.RootMissingPlayer>(await client.GetStringAsync("https://api.example/api/SoccerV2/EventMissingPlayers/" + lang + "?EventId=" + eventId));
                var rows = new List<MissingPlayerModel.PlayerTeam>();
                // Teams come in the service's order with each team's players together. rows.Count
                // spans both teams, so the stripes run on across them.
                foreach (var team in missing.Value.Competitors)
                {
                    foreach (var player in team.Players)
                    {
                        rows.Add(new MissingPlayerModel.PlayerTeam { Id = player.Id, Name = player.Name, Team = team.Name, bgcolor = rows.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF" });
                    }
                }
                lstMissingPlayers.ItemsSource = rows;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Async void, so the constructor cannot await it, and the empty catch keeps failures
        /// inside. When facts arrive it hides teamAdversites and shows the facts panel; with none
        /// it changes nothing.
        /// </summary>
        private async void GetFunFact()
        {

            try
            {
                HttpClient http = new HttpClient();
                string language = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var funFacts = JsonConvert.DeserializeObject<RootFunFact>(await http.GetStringAsync("https://api.example/api/FunFactV2/SoccerEventFunFacts/" + language + "?EventId=" + eventId));

                if (funFacts != null && funFacts.Value != null && funFacts.Value.Facts != null && funFacts.Value.Facts.Count > 0)
                {
                    teamAdversites.IsVisible = false;
                    FunFactlyt.IsVisible = true;
                    FunFactList.ItemsSource = funFacts.Value.Facts;
                }
            }
            catch (Exception)
            {


            }

        }
        /// <summary>
        /// Called from the summary once seasonId is set. It shows the prediction bars when the
        /// season's probabilities include this match. Otherwise, or on any error, it shows
        /// teamAdversites and istatistikhatabanner.
        /// </summary>
        private async void GetPrediction()
        {


            try
            {
                // The page width sets the bar scale. It is read inside the try, so a missing
                // MainPage lands in the catch and shows the banner.
                var phonewidth = Application.Current.MainPage.Width;

                HttpClient http = new HttpClient();
                string language = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var estimate = JsonConvert.DeserializeObject<RootEstimate>(await http.GetStringAsync("https://api.example/api/SoccerV2/SeasonProbability/" + language + "?season=" + seasonId));


                if (estimate != null)
                {
                    // estimate.Value is used without a check. A null throws and ends in the catch,
                    // like the other failures.
                    if (estimate.Value.SportEventProbabilities.Count > 0)
                    {
                        // The service's ids carry the prefix that eventId lost in the constructor.
                        var prefixedEventId = "sr:sport_event:" + eventId;
                        var eventProbability = estimate.Value.SportEventProbabilities.FirstOrDefault(x => x.SportEvent.Id == prefixedEventId);
                        if (eventProbability != null)
                        {
                            // Outcomes 0, 1 and 2 are used as home win, away win and draw,
                            // labelled 1, 2 and 0. Each bar is its percentage of the width less
                            // 10: at 50% on a 400-wide page, the home bar is 0.5 * 390 = 195.
                            var estimateModel = new EstimateUI
                            {
                                HomeName = eventProbability.SportEvent.Competitors[0].Name,
                                AwayName = eventProbability.SportEvent.Competitors[1].Name,
                                Time = eventProbability.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeEstimate = eventProbability.Markets[0].Outcomes[0].Probability / 100d * (phonewidth - 10d),
                                AwayEstimate = eventProbability.Markets[0].Outcomes[1].Probability / 100d * (phonewidth - 10d),
                                DrawEstimate = eventProbability.Markets[0].Outcomes[2].Probability / 100d * (phonewidth - 10d),
                                HomeEstimateT = AppResources.MS_MAC_SONUCU + "1: %" + eventProbability.Markets[0].Outcomes[0].Probability.ToString(),
                                AwayEstimateT = AppResources.MS_MAC_SONUCU + "2: %" + eventProbability.Markets[0].Outcomes[1].Probability.ToString(),
                                DrawEstimateT = AppResources.MS_MAC_SONUCU + "0: %" + eventProbability.Markets[0].Outcomes[2].Probability.ToString()
                            };
                            Prediction.BindingContext = estimateModel;
                            teamAdversites.IsVisible = false;
                            Prediction.IsVisible = true;

                        }
                        else
                        {


                            // This season has no probability for the match, so the banner shows
                            // instead of the bars.
                            teamAdversites.IsVisible = true;
                            istatistikhatabanner.IsVisible = true;
                        }
                    }
                    else
                    {

                        teamAdversites.IsVisible = true;
                        istatistikhatabanner.IsVisible = true;

                    }
                }
                else
                {

                    teamAdversites.IsVisible = true;
                    istatistikhatabanner.IsVisible = true;

                }
            }
            catch (Exception)
            {

                teamAdversites.IsVisible = true;
                istatistikhatabanner.IsVisible = true;

            }

        }
    }
}
