/*
 * Shows one basketball season on a page: the overall, home and away standings, the games of one
 * round of a stage, the season's player leaders and win probabilities grouped by round. GetData
 * runs the loaders one after another, each fetching JSON for the season in leaguid and filling an
 * ObservableCollection that a view is then bound to. The loaders share state in fields: the
 * standings load sets groupid, which team navigation reads, and the fixtures load sets roundnumber
 * and the filtered fixture lists. Every loader catches its own errors and swaps its list for an ad
 * placeholder instead of letting the failure reach the caller.
 */
using static jalraren.Models.SchuldeBasketball;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Models;
using jalraren.Models.BasketballPointTableModel;
using jalraren.Views;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.Effects;
using Newtonsoft.Json.Linq;
using Plugin.TextToSpeech;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using Xamarin.CommunityToolkit.UI.Views;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewBasketballLeagues : ContentPage
    {
        /// <summary>
        /// Rows of the single round picked by ExecuteScheduleCommand; it is cleared on every load
        /// and bound to matches.
        /// </summary>
        ObservableCollection<NewMatchmodeldetailGroupedX> SchuldeTable = new ObservableCollection<NewMatchmodeldetailGroupedX>();
        /// <summary>
        /// Prediction rows grouped by round, in the order rounds first appear in Estimatelist;
        /// bound to estimatematchlist.
        /// </summary>
        ObservableCollection<EstimateGroup> PredictionTable = new ObservableCollection<EstimateGroup>();
        /// <summary>
        /// Working list of prediction rows; the grouping loop in GetPrediction empties it, so it
        /// holds nothing once the groups are built.
        /// </summary>
        List<EstimateUI> Estimatelist = new List<EstimateUI>();
        /// <summary>
        /// Overall standings rows; this, the home table and the away table are bound in turn to
        /// CouponCollectionView by the three tab buttons.
        /// </summary>
        ObservableCollection<SeasonTables.BasicSeasonTableLast> BSeasonTable = new ObservableCollection<SeasonTables.BasicSeasonTableLast>();
        ObservableCollection<SeasonTables.BasicSeasonTableLast> BSeasonTableHome = new ObservableCollection<SeasonTables.BasicSeasonTableLast>();
        ObservableCollection<SeasonTables.BasicSeasonTableLast> BSeasonTableAway = new ObservableCollection<SeasonTables.BasicSeasonTableLast>();
        /// <summary>
        /// Leader rows shown in PlayerTable; ExecutePlayerStats stops adding after the row count
        /// passes ten.
        /// </summary>
        ObservableCollection<PlayerStatistics> StatisticsTable = new ObservableCollection<PlayerStatistics>();
        // The competition's seasons, newest first; the season picker lists their names.
        List<Season> seasonlist = new List<Season>();
        // fixturall: the season's games not yet closed; stageFixture: those of the chosen stage.
        RootSchuldeBasketball fixturall = new RootSchuldeBasketball { Value = new SchuldeBasketball.Value() };
        RootSchuldeBasketball stageFixture = new RootSchuldeBasketball { Value = new SchuldeBasketball.Value() };
        // estimateall: every prediction of the season; estimate: those of the chosen stage.
        RootEstimate estimate = new RootEstimate { Value = new ValueEstimate() };
        RootEstimate estimateall;
        /// <summary>
        /// Round whose games are listed in matches, set on every successful fixture load.
        /// </summary>
        int roundnumber;
        // The season shown (the number of "sr:season:N") and the standings group of its table.
        string leaguid;
        string groupid;

        /// <summary>
        /// Loads the season in leaguid: standings, fixtures (first stage), leaders and predictions;
        /// the season picker calls it again for another season.
        /// </summary>
        private async void GetData()
        {
            // Loaded in sequence: standings of group 0, then games of stage order 1; leaders and
            // predictions come after the season list.
            await ExecutePointTableCommand(leaguid, 0);
            await ExecuteScheduleCommand(leaguid, 1);
            // The season picker lists the competition's seasons, newest first.
            if (seasonlist.Count == 0)
            {
                // Fetched only while the list is empty, so a failed request leaves it empty and
                // the next GetData call tries again.
                try
                {
                    // Only the language part of the UI culture is sent, e.g. "en-US" becomes "en".
                    var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                    seasonlist = JsonConvert.DeserializeObject<BaseModel<List<Season>>>(await new HttpClient().GetStringAsync(Data.baseUri + "BasketballV2/Seasons/" + lang + "?SeasonId=" + leaguid)).Value;
                    seapicker.ItemsSource = seasonlist.Select(x => x.Name).ToList();
                }
                catch (Exception)
                {
                }
            }
            await ExecutePlayerStats(leaguid);
            // Predictions start at stage order 1, matching the stage the fixture list was loaded
            // with.
            await GetPrediction(leaguid, 1);
        }

        /// <summary>
        /// Fills the overall, home and away tables (standings 0, 1 and 2) of one group; a season
        /// with more than one group shows the group picker.
        /// </summary>
        async Task ExecutePointTableCommand(string LeagueId, int GroupId)
        {
            try
            {
                // The collections are bound views, so clearing them before the request empties the
                // tables while the new data is awaited.
                BSeasonTable.Clear();
                BSeasonTableHome.Clear();
                BSeasonTableAway.Clear();
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var table = JsonConvert.DeserializeObject<RootBasketballPointTable>(await new HttpClient().GetStringAsync("https://api.sportsnews.example/api/BasketballV2/SeasonTable/" + lang + "?SeasonId=" + LeagueId));
                // The group picker is filled only while nothing is chosen in it and the first
                // standing has two or more groups; after the user picks, later loads leave its
                // entries as they are.
                if (pckGruplar.SelectedIndex == -1 && table.Value.standings[0].groups.Count > 1)
                {
                    pckGruplar.ItemsSource = table.Value.standings[0].groups.Select(x => x.name).ToList();
                    (pckGruplar.Parent as StackLayout).IsVisible = true;
                }
                // groupid always comes from the first standing; team navigation passes it on
                // together with leaguid.
                groupid = table.Value.standings[0].groups[GroupId].id;
                var tables = new[] { BSeasonTable, BSeasonTableHome, BSeasonTableAway };
                // Standings 0, 1 and 2 go to overall, home and away; if fewer standings are
                // returned, the remaining tables stay empty.
                for (int standing = 0; standing < tables.Length && standing < table.Value.standings.Count; standing++)
                {
                    // GroupId must exist in every standing used; an index beyond its groups
                    // throws, the catch hides the table, and rows already added stay in the
                    // collections.
                    foreach (var row in table.Value.standings[standing].groups[GroupId].standings)
                    {
                        // The flag image is named after the third colon-separated part of the
                        // competitor id, e.g. "sr:competitor:42" gives "42"; an id with fewer
                        // parts throws into the catch.
                        tables[standing].Add(new SeasonTables.BasicSeasonTableLast
                        {
                            id = row.competitor.id,
                            Flag = "https://images.sportsnews.example/images/Basketball/Teams/" + row.competitor.id.Split(':')[2] + ".png",
                            ListNum = row.rank.ToString(),
                            Team = row.competitor.name,
                            Ended = row.played.ToString(),
                            Winned = row.win.ToString(),
                            Lossed = row.loss.ToString(),
                            Golaed = row.points_for.ToString(),
                            Eated = row.points_against.ToString(),
                            Points = row.points.ToString(),
                            OutComeColor = "#f8f8ff"
                        });
                    }
                }
                // Every load shows the overall table, whatever tab was highlighted before; the
                // group picker handler re-highlights the overall tab to match.
                CouponCollectionView.ItemsSource = BSeasonTable;
                CouponCollectionView.IsVisible = true;
            }
            catch (Exception)
            {
                // A failed request or parse hides the standings; nothing else on the page is
                // changed.
                CouponCollectionView.IsVisible = false;
            }
        }

        /// <summary>
        /// The season's leaders: the top rows of the first leader list (points).
        /// </summary>
        async Task ExecutePlayerStats(string LeagueId)
        {
            try
            {
                // Cleared first, so a failure after this leaves the leader list empty as well as
                // hidden.
                StatisticsTable.Clear();
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var playerstats = JsonConvert.DeserializeObject<RootPlayerStats>(await new HttpClient().GetStringAsync(Data.baseUri + "BasketballV2/SeasonLeaders/" + lang + "?SeasonId=" + LeagueId));
                // Only the first leader list is read; each leader entry can hold several tied
                // players, who all receive that entry's rank.
                foreach (var leader in playerstats.Value.Lists[0].Leaders)
                {
                    foreach (var player in leader.Players)
                    {
                        StatisticsTable.Add(new PlayerStatistics
                        {
                            Id = player.Id,
                            PlayerId = player.Id,
                            Name = player.Name,
                            Rank = leader.Rank.ToString(),
                            Statistcs1 = player.Competitors[0].Datapoints[0].Value.ToString(),
                            Statisticsname1 = player.Competitors[0].Datapoints[0].Type
                        });
                    }
                    // The check runs after a whole leader entry is added, so the list can pass
                    // eleven rows: ten single-player entries followed by one with three tied
                    // players gives 13 rows before the break.
                    if (StatisticsTable.Count > 10)
                    {
                        break;
                    }
                }
                PlayerTable.ItemsSource = StatisticsTable;
                PlayerTable.IsVisible = true;
            }
            catch (Exception)
            {
                PlayerTable.IsVisible = false;
            }
        }

        /// <summary>
        /// Another group of the season's table.
        /// </summary>
        private async void pckGruplar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 (nothing selected) is ignored, so only a real choice reloads the
            // standings.
            if (pckGruplar.SelectedIndex >= 0)
            {
                await ExecutePointTableCommand(leaguid, pckGruplar.SelectedIndex);
                // ExecutePointTableCommand binds the overall table, so the tab highlight is reset
                // to the overall button to match.
                btnAll_Clicked(btnAll, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the overall standings; btnHome_Clicked and btnAway_Clicked do the same for home
        /// and away.
        /// </summary>
        private void btnAll_Clicked(object sender, EventArgs e)
        {
            // The chosen tab gets a rounded, padded frame with a gold outline and a dark button;
            // the other two frames lose their padding and get a black outline.
            CouponCollectionView.ItemsSource = BSeasonTable;
            frmgeneral.CornerRadius = 5;
            frmgeneral.Padding = new Thickness(2, 2, 2, 2);
            frmgeneral.OutlineColor = Color.DarkGoldenrod;
            btnAll.BackgroundColor = Color.FromHex("#353b48");

            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.FromHex("#101010");

            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.FromHex("#101010");
        }

        /// <summary>
        /// Loads the season summary, keeps its games that are not closed, lists the stages in a
        /// picker, then picks one round of stage Order and lists its games. Order is a stage order,
        /// 1 for the first stage as GetData passes it. The result sets roundnumber, the round label
        /// and the previous and next buttons.
        /// </summary>
        public async Task ExecuteScheduleCommand(String LeagueId, int Order)
        {
            try
            {
                SchuldeTable.Clear();
                // A new HttpClient is created for each call; the other loaders do the same.
                var httpClient = new HttpClient();


                var lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var json = await httpClient.GetStringAsync(Data.baseUri + "BasketballV2/SeasonSummary/" + lang + "?SeasonId=" + LeagueId);
                var schuldeRoot = JsonConvert.DeserializeObject<RootSchuldeBasketball>(json);

                // Closed games are dropped before anything else, so the stage picker and the round
                // search below both see only games still open.
                fixturall.Value.Summaries = schuldeRoot.Value.Summaries.Where(x => x.SportEventStatus.Status != "closed").ToList();
                // stageFixture keeps the open games whose stage order equals Order; an Order with
                // no games leaves it empty.
                stageFixture.Value.Summaries = fixturall.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Stage.Order == Order).ToList();
              
                
                #region Week
                List<String> weeks = new List<String>();
                List<int> numbers = new List<int>();
                // Seeding the list with 0 means a stage with order 0 never gets a picker entry.
                numbers.Add(0);
                foreach (var item in fixturall.Value.Summaries.OrderBy(x => x.SportEvent.SportEventContext.Stage.Order))
                {
                    
                    // One picker entry per stage order, taken from the first not closed game met
                    // for it; the entries are in stage order, whatever the order of the data.
                    if (!numbers.Contains(item.SportEvent.SportEventContext.Stage.Order))
                    {
                        // Group names containing "Group" are cut at the first comma, e.g. "Group
                        // A, Conference" gives "Group A"; other names are used whole.
                        if (item.SportEvent.SportEventContext.Groups[0].Name.Contains("Group"))
                        {
                            var splitname = item.SportEvent.SportEventContext.Groups[0].Name.Split(',');

                            weeks.Add(splitname[0]);
                        }
                        else
                        {
                            weeks.Add(item.SportEvent.SportEventContext.Groups[0].Name);
                        }
                       
                        numbers.Add(item.SportEvent.SportEventContext.Stage.Order);
                    }

                }


                fixpicker.ItemsSource = weeks;

                // The stage picker appears only when two or more stages are left; with one stage
                // it stays hidden.
                if (weeks.Count > 1)
                {
                    fiksturpicker.IsVisible = true;
                    // Picker entries are in stage order; with orders running from 1, entry Order-1
                    // names stage Order. An Order beyond the list throws and lands in the catch.
                    fixpicker.Title = weeks[Order-1];
                }
               

                // stageFixture is not assigned in this method, so this check does not reflect what
                // the request returned.
                if (stageFixture is not null)
                {

                    // Candidate games: those with a round number other than 0 and no cup round
                    // order, so cup rounds and round 0 never become the shown round.
                    var minroundlist = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number != 0 && String.IsNullOrEmpty(x.SportEvent.SportEventContext.Round.CupRoundOrder)).ToList();
                    // 99 marks "no round found"; a round numbered 99 or more can never be chosen.
                    var minround = 99;
                    var round2 = 99;
                    foreach (var item in minroundlist)
                    {
                        // A candidate round replaces minround only if it is lower and at most one
                        // of its games in stageFixture is open; e.g. rounds 5 and 3 with one open
                        // game each end with minround 3, while a round with two open games is
                        // passed over.
                        if(item.SportEvent.SportEventContext.Round.Number < minround)
                        {
                            var gamebyweek = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number).ToList();
                            if (gamebyweek.Where(x => x.SportEventStatus.Status != "closed").ToList().Count <= 1)
                             {
                                minround = item.SportEvent.SportEventContext.Round.Number;
                               if(gamebyweek.Where(x => x.SportEventStatus.Status == "closed").ToList().Count >= 1)
                                {
                                    round2 = item.SportEvent.SportEventContext.Round.Number;
                                }
                                
                            }
                        }
                        else
                        {
                            if (item.SportEvent.SportEventContext.Round.Number < round2)
                            {
                                var gamebyweek = stageFixture.Value.Summaries.Where(x => x.SportEvent.SportEventContext.Round.Number == item.SportEvent.SportEventContext.Round.Number).ToList();
                                if (gamebyweek.Where(x => x.SportEventStatus.Status != "closed").ToList().Count <= 1)
                                {
                                    if (gamebyweek.Where(x => x.SportEventStatus.Status == "closed").ToList().Count >= 1)
                                    {                                        
                                        round2 = item.SportEvent.SportEventContext.Round.Number;
                                    }

                                }
                            }

                        }
                      
                    }
                    // Both start enabled on every load (another season or stage); the checks
                    // below disable the side with no round.
                    nextbtn.IsEnabled = true;
                    prebtn.IsEnabled = true;
                    // When no round passed the test above, the else branch falls back to round 1.
                    if (minround!= 99)
                    {
                        roundnumber = minround;
                        var x = 0;

                        // Lists the games of the chosen round in the order they come in
                        // stageFixture; x alternates the row background.
                        foreach (var item in stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number == minround).ToList())
                        {
                            var statusText = "";
                            var homeScore = "";
                            var awayScore = "";
                            // Scores are shown only for games whose match status is not postponed,
                            // canceled, closed or not_started, i.e. games in progress or otherwise
                            // past kickoff.
                            if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                            {
                                homeScore = item.SportEventStatus.HomeScore.ToString();
                                awayScore = item.SportEventStatus.AwayScore.ToString();
                            }

                            // The status text for postponed, canceled and closed games is placed
                            // in the home half-time field, and the away half-time field is left
                            // empty.
                            if (item.SportEventStatus.MatchStatus == "postponed")
                            {
                                statusText = AppResources.ERT_ERTELENDİ;
                            }
                            if (item.SportEventStatus.MatchStatus == "canceled")
                            {
                                statusText = AppResources.IPT_IPTAL_EDILDI;
                            }
                            if (item.SportEventStatus.MatchStatus == "closed")
                            {
                                statusText = AppResources.KAP_KAPATILDI;
                            }
                            // Competitors[0] is taken as the home side and Competitors[1] as the
                            // away side; a game with fewer than two competitors throws into the
                            // catch.
                            SchuldeTable.Add(new NewMatchmodeldetailGroupedX
                            {
                              
                                EventId = item.SportEvent.Id,
                                HomeId = item.SportEvent.Competitors[0].Id,
                                AwayId = item.SportEvent.Competitors[1].Id,
                                HomeName = item.SportEvent.Competitors[0].Name,
                                AwayName = item.SportEvent.Competitors[1].Name,
                                Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeHalfTimeScore = statusText,
                                AwayHalfTimeScore = "",
                                HomeFTScore = homeScore,
                                AwayFTScore = awayScore,
                                Itembgcolor = x % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                                EventStatus = item.SportEventStatus.Status,
                            });
                            x++;
                        }

                        // A round number of 0 is labelled as the playoff; any other number is
                        // shown as "N." followed by the week word.
                        if (minround != 0)
                        {
                            hafta.Text = minround.ToString()+"."+ AppResources.HAFTA;
                        }
                        else
                        {
                            hafta.Text = AppResources.PLAYOFF;
                        }

                        matches.ItemsSource = SchuldeTable;
                        // Next is disabled when no game in the stage has a higher round than the
                        // one shown.
                        if (stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number > minround).ToList() == null || stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number > minround).ToList().Count == 0)
                        {
                            nextbtn.IsEnabled = false;

                        }
                        // With no earlier rounds in this stage the previous button is disabled.
                        if (stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number < minround).ToList() == null || stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number < minround).ToList().Count == 0)
                        {
                            prebtn.IsEnabled = false;

                        }
                    }
                    else
                    {
                        // Falls back to round 1; if the stage has no game numbered 1, the list is
                        // bound empty and both buttons may end up disabled.
                        minround = 1;
                        roundnumber = minround;
                        var x = 0;

                        foreach (var item in stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number == minround).ToList())
                        {
                            var statusText = "";
                            var homeScore = "";
                            var awayScore = "";
                            if (item.SportEventStatus.MatchStatus != "postponed" && item.SportEventStatus.MatchStatus != "canceled" && item.SportEventStatus.MatchStatus != "closed" && item.SportEventStatus.MatchStatus != "not_started")
                            {
                                homeScore = item.SportEventStatus.HomeScore.ToString();
                                awayScore = item.SportEventStatus.AwayScore.ToString();
                            }

                            if (item.SportEventStatus.MatchStatus == "postponed")
                            {
                                statusText = AppResources.ERT_ERTELENDİ;
                            }
                            if (item.SportEventStatus.MatchStatus == "canceled")
                            {
                                statusText = AppResources.IPT_IPTAL_EDILDI;
                            }
                            if (item.SportEventStatus.MatchStatus == "closed")
                            {
                                statusText = AppResources.KAP_KAPATILDI;
                            }
                            SchuldeTable.Add(new NewMatchmodeldetailGroupedX
                            {
                             
                                EventId = item.SportEvent.Id,
                            
                                HomeId = item.SportEvent.Competitors[0].Id,
                                AwayId = item.SportEvent.Competitors[1].Id,
                                HomeName = item.SportEvent.Competitors[0].Name,
                                AwayName = item.SportEvent.Competitors[1].Name,
                                Time = item.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeHalfTimeScore = statusText,
                                AwayHalfTimeScore = "",
                                HomeFTScore = homeScore,
                                AwayFTScore = awayScore,
                                Itembgcolor = x % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventColor = item.SportEventStatus.Status == "live" ? "#FF0000" : "	#000000",
                                EventStatus = item.SportEventStatus.Status,
                            });
                            x++;
                        }

                        if (minround != 0)
                        {
                            hafta.Text = minround.ToString() + "." + AppResources.HAFTA;
                        }
                        else
                        {
                            hafta.Text = AppResources.PLAYOFF;
                        }

                        matches.ItemsSource = SchuldeTable;
                        // Same button rule as the branch above, measured from round 1.
                        if (stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number > minround).ToList() == null || stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number > minround).ToList().Count == 0)
                        {
                            nextbtn.IsEnabled = false;

                        }
                        if (stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number < minround).ToList() == null || stageFixture.Value.Summaries.Where(d => d.SportEvent.SportEventContext.Round.Number < minround).ToList().Count == 0)
                        {
                            prebtn.IsEnabled = false;
                         

                        }


                    }

                }
                else
                {

                    // Hides the fixtures and shows the ad placeholder with its placement name,
                    // disabling both round buttons.
                    teamAdversite2.IsVisible = true;
                    fiksturerrorbanner.AdPlace = "BasketballLeagueCenter";
                    headerfikstur.IsVisible = false;
                    matches.IsVisible = false;
                    nextbtn.IsEnabled = false;
                    prebtn.IsEnabled = false;
                }


                #endregion

            }
            catch (Exception e)
            {
                // Any failure (request, parse, an Order beyond the picker entries, a missing group
                // or competitor) hides the fixtures and also shows the prediction ad placeholder;
                // GetPrediction hides that placeholder again when it runs afterwards.
                teamAdversite2.IsVisible = true;
                fiksturerrorbanner.AdPlace = "BasketballLeagueCenter";
                headerfikstur.IsVisible = false;
                matches.IsVisible = false;
                nextbtn.IsEnabled = false;
                prebtn.IsEnabled = false;
                teamAdversite4.IsVisible = true;
                tahminerrorbanner.AdPlace = "BasketballLeagueCenter";
            }

        }
        /// <summary>
        /// Loads the season's win probabilities, keeps those of stage order, and groups the future
        /// games with usable probabilities by round for estimatematchlist. A failure at any point
        /// before the grouping hides the list and shows the ad placeholder.
        /// </summary>
        private async Task GetPrediction(string LeagueId,int order)
        {
            try
            {
                PredictionTable.Clear();

                estimatematchlist.IsVisible = true;
                // Shows the list and hides the placeholder up front, undoing what a failed fixture
                // load set; later checks switch back when there is nothing to show.
                teamAdversite4.IsVisible = false;
                // The page width sizes the probability bars below.
                double phonewidth = Application.Current.MainPage.Width;
                Estimatelist.Clear();
                var httpClient = new HttpClient();
                var lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var json = await httpClient.GetStringAsync(Data.baseUri + "BasketballV2/SeasonProbabilitiy/" + lang + "?SeasonId=" + LeagueId);


                // estimateall keeps every prediction of the season; estimate is narrowed to the
                // requested stage order.
                estimateall = JsonConvert.DeserializeObject<RootEstimate>(json);
                estimate.Value.SportEventProbabilities = estimateall.Value.SportEventProbabilities.Where(x => x.SportEvent.SportEventContext.Stage.Order == order).ToList();


                var weeks = new List<String>();
                List<int> numbers = new List<int>();
                numbers.Add(0);
                // Unlike the fixture picker, entries follow the order in which stages first appear
                // in the data, not stage order.
                foreach (var item in estimateall.Value.SportEventProbabilities)
                {

                    if (!numbers.Contains(item.SportEvent.SportEventContext.Stage.Order))
                    {
                        if (item.SportEvent.SportEventContext.Groups[0].Name.Contains("Group"))
                        {
                            var splitname = item.SportEvent.SportEventContext.Groups[0].Name.Split(',');

                            weeks.Add(splitname[0]);
                        }
                        else
                        {
                            weeks.Add(item.SportEvent.SportEventContext.Groups[0].Name);
                        }

                        numbers.Add(item.SportEvent.SportEventContext.Stage.Order);
                    }

                }


                prepicker.ItemsSource = weeks;

                if (weeks.Count > 1)
                {
                    PredictionRoundPicker.IsVisible = true;
                    // The title takes entry order-1, so it names the requested stage only when
                    // entries come in stage order starting at 1.
                    prepicker.Title = weeks[order-1];
                }

                if (estimate is not null)
                {


                    // Only games that start after the device's current time are used.
                    var Gameestimatelist = estimate.Value.SportEventProbabilities.Where(x => x.SportEvent.StartTime > DateTime.Now).ToList();
                    foreach (var estimateitem in Gameestimatelist)
                    {
                        // A game missing a market or one of its first two outcomes is skipped
                        // without affecting the others.
                        try
                        {

                            // A game is listed only when both the home (outcome 0) and away
                            // (outcome 1) probabilities are non-zero.
                            if (estimateitem.Markets[0].Outcomes[1].Probability != 0 && estimateitem.Markets[0].Outcomes[0].Probability != 0)
                            {
                                Estimatelist.Add(new EstimateUI
                                {
                                    HomeName = estimateitem.SportEvent.Competitors[0].Name,
                                    AwayName = estimateitem.SportEvent.Competitors[1].Name,
                                    Time = estimateitem.SportEvent.StartTime.ToString("dd/MM/yy"),
                                    HomeEstimate = (estimateitem.Markets[0].Outcomes[0].Probability / 100) * (phonewidth - 10),
                                    AwayEstimate = (estimateitem.Markets[0].Outcomes[1].Probability / 100) * (phonewidth - 10),
                                    HomeEstimateT = AppResources.MS_MAC_SONUCU + "1: %" + estimateitem.Markets[0].Outcomes[0].Probability.ToString(),
                                    AwayEstimateT = AppResources.MS_MAC_SONUCU + "2: %" + estimateitem.Markets[0].Outcomes[1].Probability.ToString(),
                                    EventId = estimateitem.SportEvent.Id,
                                    Round = estimateitem.SportEvent.SportEventContext.Round.Number,
                                });
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                    // No future games at all: the list is hidden in favour of the placeholder.
                    if (Gameestimatelist.Count == 0)
                    {
                        estimatematchlist.IsVisible = false;
                        teamAdversite4.IsVisible = true;
                    }
       



                    if (Estimatelist.Count > 0)
                    {
                        // Each pass takes the round of the first remaining row, moves all rows of
                        // that round into one group and drops them from the list; e.g. rounds [5,
                        // 6, 5] give a group for 5 with two rows, then a group for 6. The loop
                        // ends because every pass removes at least the first row.
                        while (Estimatelist.Count != 0)
                        {
                            var round = Estimatelist[0].Round;
                            var group = Estimatelist.Where(x => x.Round == round).ToList();
                         
                            EstimateGroup Estlist = new EstimateGroup() {Round = round };
                            foreach (var item in group)
                            {
                                Estlist.Add(item);

                            }
                            PredictionTable.Add(Estlist);
                            Estimatelist = Estimatelist.Where(x => x.Round != round).ToList();
                        }
                        estimatematchlist.ItemsSource = PredictionTable;

                    }
                    else
                    {
                        estimatematchlist.IsVisible = false;
                        teamAdversite4.IsVisible = true;
                    }

                }
                else
                {
                    estimatematchlist.IsVisible = false;
                    teamAdversite4.IsVisible = true;
                    tahminerrorbanner.AdPlace = "BasketballLeagueCenter";
                }

            }
            catch (Exception e)
            {
                // A failed request or parse hides the predictions and shows the placeholder with
                // its placement name.
                estimatematchlist.IsVisible = false;
                teamAdversite4.IsVisible = true;
                tahminerrorbanner.AdPlace = "BasketballLeagueCenter";
            }
        }



        /// <summary>
        /// Shows the home table with the same highlight scheme as btnAll_Clicked, applied to the
        /// home tab.
        /// </summary>
        private async void btnHome_Clicked(object sender, EventArgs e)
        {
            CouponCollectionView.ItemsSource = BSeasonTableHome;
            frmhome.CornerRadius = 5;
            frmhome.Padding = new Thickness(2, 2, 2, 2);
            frmhome.OutlineColor = Color.DarkGoldenrod;
            btnHome.BackgroundColor = Color.FromHex("#353b48");

            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.FromHex("#101010");

            frmaway.Padding = new Thickness(0, 0, 0, 0);
            frmaway.OutlineColor = Color.FromHex("#000000");
            btnAway.BackgroundColor = Color.FromHex("#101010");


        }

        /// <summary>
        /// Shows the away table, highlighting the away tab and resetting the other two.
        /// </summary>
        private async void btnAway_Clicked(object sender, EventArgs e)
        {
            CouponCollectionView.ItemsSource = BSeasonTableAway;
            frmaway.CornerRadius = 5;
            frmaway.Padding = new Thickness(2, 2, 2, 2);
            frmaway.OutlineColor = Color.DarkGoldenrod;
            btnAway.BackgroundColor = Color.FromHex("#353b48");

            frmhome.Padding = new Thickness(0, 0, 0, 0);
            frmhome.OutlineColor = Color.FromHex("#000000");
            btnHome.BackgroundColor = Color.FromHex("#101010");

            frmgeneral.Padding = new Thickness(0, 0, 0, 0);
            frmgeneral.OutlineColor = Color.FromHex("#000000");
            btnAll.BackgroundColor = Color.FromHex("#101010");


        }




        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {

            // Opens an external page in the system browser.
            Device.OpenUri(new Uri("https://www.sportpaper.example/socialmedia.html"));
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped view's binding context is a standings row; the team page receives its id
            // and name plus the season and the groupid from the last standings load.
            var item = (SeasonTables.BasicSeasonTableLast)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new BasketballTeamDetails(item.id.ToString(), item.Team.ToString(), leaguid, groupid));
        }

        private async void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
        
            // The tapped view's binding context is a leader row; its player id and name open the
            // player page.
            var item = (PlayerStatistics)((BindableObject)sender).BindingContext;
          
            await Navigation.PushAsync(new PlayerCaouruselPage(item.PlayerId, item.Name));
          
           
        }
    }
}
