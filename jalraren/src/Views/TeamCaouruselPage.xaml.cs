/*
 * Shows one soccer team's season on a page with four lists: team statistics, player statistics,
 * results and fixtures, and the league table. The constructor reduces the team id to its bare
 * number, sets the title, the logo and the list templates, and then starts three loads without
 * awaiting them. Each load fetches JSON over HTTP in the UI culture's language, builds rows with
 * alternating grey and white backgrounds, and assigns its list's ItemsSource. The loads finish in
 * any order and touch separate lists. Tapping a player row opens that player's page.
 */
using jalraren.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using static jalraren.Models.Customh2hModel;
using jalraren.Resources;
using static jalraren.Models.SoccerTeamSeasonalStatModel;
using System.Net.Http;
using Newtonsoft.Json;
using System.Globalization;

namespace jalraren.Views
{
    public partial class TeamCaouruselPage : ContentPage
    {
        /// <summary>
        /// Only ExecuteTeamSeasonStatisticCommand fills this collection, with one row per statistic
        /// in a fixed order; nothing on this page clears it.
        /// </summary>
        ObservableCollection<teamStatistics> lastTeamStatistics = new ObservableCollection<teamStatistics>();
        /// <summary>
        /// Holds one row per player in the order the API returns them, also filled only by the
        /// season statistics load.
        /// </summary>
        ObservableCollection<playerStatistic> lastPlayerStatistics = new ObservableCollection<playerStatistic>();

        /// <summary>
        /// teamId comes as "sr:competitor:N" and leagueId as the bare season number; the season
        /// statistics are asked for with both bare numbers. groupId names the standings group.
        /// </summary>
        public TeamCaouruselPage(string teamId, string teamName, string leagueId, string groupId)
        {
            InitializeComponent();
            // Last() of the split keeps the part after the final colon, so "sr:competitor:42"
            // becomes "42". An id with no colon stays as it is.
            string team = teamId.Split(':').Last();
            Title = teamName;
            lblTeamName.Text = teamName;
            // The logo file name is the bare team number, which matches the way the standings rows
            // build their logos.
            imgTeamLogo.Source = "https://images.sportsdata.example/images/Soccer/teams/" + team + ".png";

            // The templates are set before the loads start, so rows render as soon as a load
            // assigns its ItemsSource.
            teamstatisticLst.ItemTemplate = new DataTemplate(LoadDataTemplate);
            teamplayerstatisticLst.ItemTemplate = CreatePlayerStatsTemplate();
            teamfixtureLst.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            teamfixtureLst.ItemTemplate = CreateMatchTemplate();
            // The template factory is a method on a fresh StandingsRow instance, passed as a
            // delegate and called once for each row that is created.
            teamstandingLst.ItemTemplate = new DataTemplate(new StandingsRow().LoadDataTemplate);

            // The discards start each load and let the constructor return at once. Every load
            // catches its own exceptions, so a failed request cannot stop the others.
            _ = ExecuteTeamSeasonStatisticCommand(leagueId, team);
            _ = ExecuteTeamSummariesCommand(team);
            _ = ExecuteTeamStandingCommand(leagueId, groupId, team);
        }

        /// <summary>
        /// The standings tab: the table of the league and group the page is given (the league's
        /// first group when no group has that id, e.g. "0"), this team's row marked.
        /// </summary>
        public async Task ExecuteTeamStandingCommand(string LeagueId, string GroupId, string TeamId)
        {
            try
            {
                HttpClient client = new HttpClient();
                // Only the language part of the culture name is sent, e.g. "tr-TR" becomes "tr".
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var table = JsonConvert.DeserializeObject<SeasonTables.RootSeason>(await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/" + lang + "?SeasonId=" + LeagueId));
                // Only the first standings entry is searched. If no group's id equals GroupId, the
                // first group is used. If there are no standings or no groups, the indexing
                // throws, the catch swallows it, and the table stays empty.
                var group = table.Value.standings[0].groups.FirstOrDefault(x => x.id == GroupId) ?? table.Value.standings[0].groups[0];
                var rows = new ObservableCollection<SeasonTables.BasicSeasonTableLast>();
                foreach (var row in group.standings)
                {
                    // The full competitor id is compared with "sr:competitor:" plus the bare
                    // number, and the match gets gold. Other rows take their colour from
                    // rows.Count before the add, so the pattern runs by position even past the
                    // team's row. For example, if the team sits at index 2, index 0 is grey, index
                    // 1 white, index 2 gold and index 3 white.
                    rows.Add(NewCouruselViewTest.StandingRow(row, "https://images.sportsdata.example/images/Soccer/teams/" + row.competitor.id.Split(':').Last() + ".png", row.competitor.id == "sr:competitor:" + TeamId ? "#fbc531" : (rows.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF")));
                }
                // The list is assigned once, after every row is built, so the standings tab never
                // shows a partial table.
                teamstandingLst.ItemsSource = rows;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The team's matches for the fixtures tab: results (newest first, with this team's W/D/L
        /// badge) and the matches still to be played or being played (soonest first).
        /// </summary>
        public async Task ExecuteTeamSummariesCommand(string TeamId)
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The competitor is asked for by bare number, while the winner check below
                // compares against the full "sr:competitor:" form.
                var summaries = JsonConvert.DeserializeObject<SoccerTeamSummariesModel.RootTeamSummaries>(await client.GetStringAsync("https://api.footballstats.example/api/SoccerV2/TeamSummaries/" + lang + "?CompetitorId=" + TeamId));
                var results = new MyArrayGrouped { groupText = AppResources.MAC_SONUCLARI };
                var fixtures = new MyArrayGrouped { groupText = AppResources.FIKSTUR };
                // Matches are walked oldest first. Results go in at index 0, so they end up newest
                // first, and fixtures are appended, so they stay soonest first. For results on
                // days 1 and 8, inserting day 1 and then day 8 at the front yields 8, 1.
                foreach (var item in summaries.Value.summaries.OrderBy(x => x.sport_event.start_time))
                {
                    var match = new Customh2hMatchModel
                    {
                        eventId = item.sport_event.id,
                        eventdate = item.sport_event.start_time.ToString("dd.MM.yy"),
                        homeId = item.sport_event.competitors[0].id,
                        awayId = item.sport_event.competitors[1].id,
                        homeName = item.sport_event.competitors[0].name,
                        awayName = item.sport_event.competitors[1].name
                    };
                    // Only "closed" and "ended" count as finished. Every other status, including a
                    // match in progress, goes to the fixtures group without a score.
                    if (item.sport_event_status.status == "closed" || item.sport_event_status.status == "ended")
                    {
                        match.scoreHome = item.sport_event_status.home_score.ToString();
                        match.scoreAway = item.sport_event_status.away_score.ToString();
                        // A null winner_id counts as a draw. Any winner other than this team
                        // counts as a loss.
                        bool won = item.sport_event_status.winner_id == "sr:competitor:" + TeamId;
                        bool drawn = item.sport_event_status.winner_id == null;
                        match.resulttext = won ? AppResources.G_GALIBIYET : drawn ? AppResources.B_BERABERLIK : AppResources.M_MAGLUBIYET;
                        match.resultbackground = won ? System.Drawing.Color.Green : drawn ? System.Drawing.Color.Gray : System.Drawing.Color.Red;
                        results.Insert(0, match);
                    }
                    else
                    {
                        fixtures.Add(match);
                    }
                }
                var groups = new ObservableCollection<MyArrayGrouped>();
                // Colours are assigned here, after the final order is known. Setting them inside
                // the loop above would break the alternation, because inserting at the front
                // shifts every earlier result's position.
                foreach (var group in new[] { results, fixtures })
                {
                    // Rows alternate grey and white within each group, starting with grey.
                    for (int i = 0; i < group.Count; i++)
                    {
                        group[i].itembgcolorhex = i % 2 == 0 ? "#d1d8e0" : "#FFFFFF";
                    }
                    // Empty groups are left out, so a team with no played matches shows no results
                    // header.
                    if (group.Count > 0)
                    {
                        groups.Add(group);
                    }
                }
                teamfixtureLst.ItemsSource = groups;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the season statistics for the bare season and team numbers and fills both
        /// statistic lists. A null Value shows the server's error message, and any exception shows
        /// a generic data error instead.
        /// </summary>
        public async Task ExecuteTeamSeasonStatisticCommand(string LeagueId,string TeamId)
        {
            try
            {
                HttpClient client = new HttpClient();
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var content = JsonConvert.DeserializeObject<RootSeasonStat>(await client.GetStringAsync("https://api.footballstats.example/api/SoccerV2/TeamSeasonStatistics/" + lang + "?season="+LeagueId+"&team="+TeamId));
                if (content.Value != null)
                {
                    if (content.Value.competitor.statistics != null)
                    {
                        // Fourteen fixed rows are added, with backgrounds hard-coded to alternate
                        // starting with grey. Inserting a row means shifting the colours of the
                        // rows after it.
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.MAC, itemvalue = content.Value.competitor.statistics.matches_played.ToString(), itembgcolor = "#d1d8e0" });
                        // Shots are shown as "on target/total", e.g. "5/12".
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.TOPLAM_SUT, itemvalue = content.Value.competitor.statistics.shots_on_target.ToString() + "/" + content.Value.competitor.statistics.shots_total.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.SARI_KART, itemvalue = content.Value.competitor.statistics.yellow_cards.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.KIRMIZI_KART, itemvalue = content.Value.competitor.statistics.red_cards.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL, itemvalue = content.Value.competitor.statistics.goals_scored.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_ILK_YARI, itemvalue = content.Value.competitor.statistics.goals_scored_first_half.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_IKINCI_YARI, itemvalue = content.Value.competitor.statistics.goals_scored_second_half.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_KAFA, itemvalue = content.Value.competitor.statistics.goals_by_head.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_AYAK, itemvalue = content.Value.competitor.statistics.goals_by_foot.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.OFSAYT, itemvalue = content.Value.competitor.statistics.offsides.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_KACAN, itemvalue = content.Value.competitor.statistics.goals_conceded.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_KACAN_ILK_YARI, itemvalue = content.Value.competitor.statistics.goals_conceded_first_half.ToString(), itembgcolor = "#FFFFFF" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.GOL_KACAN_IKINCI_YARI, itemvalue = content.Value.competitor.statistics.goals_conceded_second_half.ToString(), itembgcolor = "#d1d8e0" });
                        lastTeamStatistics.Add(new teamStatistics { item = AppResources.PENALTI_KACAN, itemvalue = content.Value.competitor.statistics.penalties_missed.ToString(), itembgcolor = "#FFFFFF" });
                    }
                    // A null player list leaves the player tab empty while the team statistics
                    // still show.
                    if (content.Value.competitor.players != null)
                    {
                        int order = 1;
                        string bgcolor = "#d1d8e0";
                        foreach (var player in content.Value.competitor.players)
                        {
                            // The order value toggles on each player, so the first player gets
                            // grey, the second white, the third grey again.
                            switch (order)
                            {
                                case 1:bgcolor = "#d1d8e0";order = 2;break;
                                case 2:bgcolor = "#FFFFFF";order = 1;break;
                            }
                            lastPlayerStatistics.Add(new playerStatistic { playerId=player.id,playerName=player.name,playermatchplayed=player.statistics.matches_played.ToString(),playerassist=player.statistics.assists.ToString(),playergoal=player.statistics.goals_scored.ToString(),playergoalbyhead=player.statistics.goals_by_head.ToString(),playergoalbypenalty=player.statistics.goals_by_penalty.ToString(),playeryellow=player.statistics.yellow_cards.ToString(),playerredcard=player.statistics.red_cards.ToString(),itembgcolor=bgcolor});
                        }
                        
                    }
                    // Both lists are assigned together, even when one collection stayed empty
                    // because its part of the response was null.
                    teamplayerstatisticLst.ItemsSource = lastPlayerStatistics;
                    teamstatisticLst.ItemsSource = lastTeamStatistics;
                }
                else
                {
                    

                    // The alert is not awaited, so the method returns while the dialog is still
                    // open.
                    _ = DisplayAlert(AppResources.HATA,content.ErrorMessage.ToString(), AppResources.TAMAM);
                       
                    return;
                }
            }
            catch (Exception exception)
            {
                // The handler covers network failures, JSON errors and null members in the
                // response, and shows one generic message for all of them.
                _ = DisplayAlert(AppResources.HATA, AppResources.VERI_HATA, AppResources.TAMAM);
               
                return;
            }
        }

        private async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            var match = (Customh2hMatchModel)((BindableObject)sender).BindingContext;
        }
        private void tableviewTeamProfile_PositionChanging(object sender, Xam.Plugin.TabView.PositionChangingEventArgs e)
        {
        }
        
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the row's playerStatistic, whose id and name are
            // passed to the player page.
            var player = (playerStatistic)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(player.playerId, player.playerName));
        }
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            
        }
    }
}
