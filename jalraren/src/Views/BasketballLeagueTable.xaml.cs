/*
 * Shows a basketball league's standings page: it downloads the season table as JSON, turns the
 * chosen group into three row collections (overall, home and away) and lets tab buttons swap which
 * one the list displays. The league comes from the view model passed to the constructor, which
 * starts the first load for group 0. When the first load with data finishes, it selects the first
 * entry in the group picker. Every later picker change calls GetGroups, which downloads and
 * rebuilds the whole table for the picked group index. Tapping a row opens a team details page,
 * and an empty or failed load hides the table and shows the fallback view instead.
 */
using jalraren.Models.BasketballPointTableModel;
using jalraren.Models.LeagueGroups;
using jalraren.Models.MainLeagues;
using static jalraren.Models.SeasonTables;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasketballLeagueTable : ContentPage
    {
        /// <summary>
        /// View model bound to the page; its Item supplies the league id, name and flag used for
        /// loading and for navigation to team details.
        /// </summary>
        PointTableView viewModel;
        private MainPage RootPage => Application.Current.MainPage as MainPage;
        public MainLeague Item { get; set; }
        /// <summary>
        /// Full id string of the group shown by the last load, always taken from standings entry 0;
        /// it is passed on when a team row opens its details page.
        /// </summary>
        public string groupid;
        /// <summary>
        /// Overall rows, rebuilt on every load and shown by default and by the All button.
        /// </summary>
        public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }
        /// <summary>
        /// Home and away rows are filled from standings entries 1 and 2 of the same group, and stay
        /// empty when those entries are absent.
        /// </summary>
        public ObservableCollection<BasicSeasonTableLast> BSeasonTableHome { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTableAway { get; set; }
        public Command LoadAllResultSummaries { get; set; }
        public BasicSeasonTable lastMatchItem;
        /// <summary>
        /// Picker entries, one per group of standings entry 0 in server order, so a picker index is
        /// also the group position passed as GroupId.
        /// </summary>
        public List<CboViewModel> lastLeagueGroups { get; set; }
        /// <summary>
        /// Set until the first load with data ends; it lets that load select picker entry 0 once.
        /// </summary>
        public bool first = true;
        public BasketballLeagueTable()
        {
            InitializeComponent();
            // The binding is set twice, first to a view model with no league and then to one for
            // league id 1; only the second stays bound.
            BindingContext = viewModel = new PointTableView(null);
            Title = "";
            var data = new MainLeague
            {
                LeagueId = 1
            };
            viewModel = new PointTableView(data);
            BindingContext = viewModel;
        }
        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu(0);
        }
        public BasketballLeagueTable(PointTableView viewModel)
        {
            InitializeComponent();
            // The collections must exist before ExecutePointTableCommand runs, since it clears and
            // fills them.
            BSeasonTable = new ObservableCollection<BasicSeasonTableLast>();
            BSeasonTableHome = new ObservableCollection<BasicSeasonTableLast>();
            BSeasonTableAway = new ObservableCollection<BasicSeasonTableLast>();
            lastLeagueGroups = new List<CboViewModel>();
            BindingContext = this.viewModel = viewModel;
            imgLeagueFlag.Source = viewModel.Item.LeagueFlag;
            lblLeagueName.Text = viewModel.Item.LeagueName;
            Title = AppResources.PUAN_DURUMU;
            // Highlights the All tab, matching the overall table that the first load puts in the
            // list.
            openbuttonstyle();
            // Not awaited, so the constructor returns at once and the table fills in when the
            // download completes; the load uses standings entry 0 and group 0.
            ExecutePointTableCommand(viewModel.Item.LeagueId.ToString(), 0, 0);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only the view model's busy flag is touched here; ExecutePointTableCommand sets the
            // page's own IsBusy.
            if (viewModel.BSeasonTable.Count == 0)
            {
                viewModel.IsBusy = true;
            }
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped element's binding context is the row item, so this cast relies on the
            // gesture sitting inside a row template.
            var data = (BasicSeasonTableLast)((Element)sender).BindingContext;
            await Navigation.PushAsync(new TeamDetailsPage(new TeamDetailsView(data)));
        }
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Opens the link outside the app with the device's default handler.
            Device.OpenUri(new Uri("https://www.sportsnews.example/socialmedia.html"));
        }
        public void GetGroups(int standing, int groupId)
        {
            // Always reloads from the server, because no parsed table is kept between calls.
            ExecutePointTableCommand(viewModel.Item.LeagueId.ToString(), standing, groupId);
        }
        public async Task ExecutePointTableCommand(string LeagueId,int standing,int GroupId)
        {
            IsBusy = true;
            try
            {
                BSeasonTable.Clear();
                HttpClient httpClient = new HttpClient();
                // Only the language part of the UI culture is used, so "en-US" becomes "en" in the
                // URL path.
                var languageCode = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var dynamicUrl = $"https://api.sportsnews.example/api/BasketballV2/SeasonTable/{languageCode}?SeasonId={LeagueId}";
                var result = await httpClient.GetStringAsync(dynamicUrl);
                // A JSON body of null gives a null result and takes the else branch; a failed
                // request or malformed JSON throws and ends in the outer catch.
                var SeasonTable = JsonConvert.DeserializeObject<RootBasketballPointTable>(result);
                if (SeasonTable!=null)
                {
                    header.IsVisible = true;
                    standingselect.IsVisible = true;
                    standingsList.IsVisible = true;
                    teamAdversite.IsVisible = false;
                    // The group list is rebuilt only when the requested standings entry has more
                    // than one group; with a single group the picker keeps its earlier items and
                    // this call does not show its container.
                    if (SeasonTable.Value.standings[standing].groups.Count>1)
                    {
                        lastLeagueGroups.Clear();
                        foreach (var item in SeasonTable.Value.standings[0].groups)
                        {
                            // lastLeagueGroups is cleared above, so every reload triggered by
                            // the picker lists the groups once.
                            string[] groupIdParts = item.id.Split(':');
                            // The group Id is the third colon-separated part of the group id, so
                            // "x:y:42" gives 42; an id with fewer parts throws and ends in the
                            // outer catch.
                            lastLeagueGroups.Add(new CboViewModel { Name = item.name, Id = Convert.ToInt32(groupIdParts[2]) });
                        }
                        (pckGruplar.Parent as StackLayout).IsVisible = true;
                    }
                    // Cleared again so rows from an earlier group never mix with the new ones.
                    BSeasonTable.Clear();
                    BSeasonTableHome.Clear();
                    BSeasonTableAway.Clear();
                    // Read from standings entry 0 whatever standing is passed.
                    groupid = SeasonTable.Value.standings[0].groups[GroupId].id;
                    // Rank, played, win, draw, loss, points for, points against and points are
                    // copied as strings, Averaged stays empty, and the team image name is the
                    // third colon-separated part of the competitor id.
                    for (int i = 0; i < SeasonTable.Value.standings[standing].groups[GroupId].standings.Count; i++)
                    {
                        string[] competitorIdParts = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].competitor.id.Split(':');
                        BSeasonTable.Add(new BasicSeasonTableLast
                        {
                            id=SeasonTable.Value.standings[standing].groups[GroupId].standings[i].competitor.id,
                            Flag = "https://images.sportsnews.example/images/Basketball/Teams/"+competitorIdParts[2]+".png",
                            ListNum = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].rank.ToString(),
                            Team = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].competitor.name,
                            Ended = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].played.ToString(),
                            Winned = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].win.ToString(),
                            Drawed = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].draw.ToString(),
                            Lossed = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].loss.ToString(),
                            Golaed = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].points_for.ToString(),
                            Eated = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].points_against.ToString(),
                            Averaged = "",
                            Points = SeasonTable.Value.standings[standing].groups[GroupId].standings[i].points.ToString(),
                        });
                    }
                    // Home and away data are optional. If entry 1 or 2, or the chosen group in it,
                    // is missing, the exception is caught here and the overall table still shows.
                    // Away rows are built first, so when entry 2 fails the home rows are not built
                    // either.
                    try
                    { 
                        for (int i = 0; i < SeasonTable.Value.standings[2].groups[GroupId].standings.Count; i++)
                    {
                        string[] competitorIdParts = SeasonTable.Value.standings[2].groups[GroupId].standings[i].competitor.id.Split(':');
                        BSeasonTableAway.Add(new BasicSeasonTableLast
                        {
                            id = SeasonTable.Value.standings[2].groups[GroupId].standings[i].competitor.id,
                            Flag = "https://images.sportsnews.example/images/Basketball/Teams/" + competitorIdParts[2] + ".png",
                            ListNum = SeasonTable.Value.standings[2].groups[GroupId].standings[i].rank.ToString(),
                            Team = SeasonTable.Value.standings[2].groups[GroupId].standings[i].competitor.name,
                            Ended = SeasonTable.Value.standings[2].groups[GroupId].standings[i].played.ToString(),
                            Winned = SeasonTable.Value.standings[2].groups[GroupId].standings[i].win.ToString(),
                            Drawed = SeasonTable.Value.standings[2].groups[GroupId].standings[i].draw.ToString(),
                            Lossed = SeasonTable.Value.standings[2].groups[GroupId].standings[i].loss.ToString(),
                            Golaed = SeasonTable.Value.standings[2].groups[GroupId].standings[i].points_for.ToString(),
                            Eated = SeasonTable.Value.standings[2].groups[GroupId].standings[i].points_against.ToString(),
                            Averaged = "",
                            Points = SeasonTable.Value.standings[2].groups[GroupId].standings[i].points.ToString(),
                        });
                    }
                    for (int i = 0; i < SeasonTable.Value.standings[1].groups[GroupId].standings.Count; i++)
                    {
                        string[] competitorIdParts = SeasonTable.Value.standings[1].groups[GroupId].standings[i].competitor.id.Split(':');
                        BSeasonTableHome.Add(new BasicSeasonTableLast
                        {
                            id = SeasonTable.Value.standings[1].groups[GroupId].standings[i].competitor.id,
                            Flag = "https://images.sportsnews.example/images/Basketball/Teams/" + competitorIdParts[2] + ".png",
                            ListNum = SeasonTable.Value.standings[1].groups[GroupId].standings[i].rank.ToString(),
                            Team = SeasonTable.Value.standings[1].groups[GroupId].standings[i].competitor.name,
                            Ended = SeasonTable.Value.standings[1].groups[GroupId].standings[i].played.ToString(),
                            Winned = SeasonTable.Value.standings[1].groups[GroupId].standings[i].win.ToString(),
                            Drawed = SeasonTable.Value.standings[1].groups[GroupId].standings[i].draw.ToString(),
                            Lossed = SeasonTable.Value.standings[1].groups[GroupId].standings[i].loss.ToString(),
                            Golaed = SeasonTable.Value.standings[1].groups[GroupId].standings[i].points_for.ToString(),
                            Eated = SeasonTable.Value.standings[1].groups[GroupId].standings[i].points_against.ToString(),
                            Averaged = "",
                            Points = SeasonTable.Value.standings[1].groups[GroupId].standings[i].points.ToString(),
                        });
                    }
                    }
                    catch (Exception)
                    {
                        // Hides the home/away selector; rows added before the failure stay in
                        // their collections.
                        standingselect.IsVisible = false;
                    }
                    pckGruplar.ItemsSource = lastLeagueGroups;
                    // After every load the list returns to the overall rows, whichever tab button
                    // was pressed last.
                    standingsList.ItemsSource = BSeasonTable;
                    if (first)
                    {
                        // Changing SelectedIndex raises Picker_SelectedIndexChanged, which reloads
                        // group 0; the flag is cleared right after, so this happens only after the
                        // first load.
                        pckGruplar.SelectedIndex = 0;
                        first = false;
                    }
                }
                else
                {
                    // Nothing to show: hide the table parts and show the fallback view.
                    header.IsVisible = false;
                    standingselect.IsVisible = false;
                    standingsList.IsVisible = false;
                    teamAdversite.IsVisible = true;
                }
               
            }
            catch (Exception)
            {
                // Any failure, whether network, JSON, or an index outside the returned standings
                // or groups, shows the fallback view instead of a partial table.
                header.IsVisible = false;
                standingselect.IsVisible = false;
                standingsList.IsVisible = false;
                teamAdversite.IsVisible = true;
            }
            finally
            {
                // Runs on every path, so the page does not stay busy after a load.
                IsBusy = false;
            }
        }
        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            int selectedIndex = pckGruplar.SelectedIndex;
           // Always asks for standings entry 0; the picker index selects the group within it.
           GetGroups(0,selectedIndex);
        }
        private void openbuttonstyle()
        {
            // Same look as btnAll_Clicked but without touching the list source. The active tab
            // gets a rounded frame with padding 2, a goldenrod outline and a lighter button, while
            // the others get no padding, a black outline and a dark button.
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
        private async void btnHome_Clicked(object sender, EventArgs e)
        {
            // Shows the home rows; if they were not built, the list is empty.
            standingsList.ItemsSource = BSeasonTableHome;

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
        private async void btnAll_Clicked(object sender, EventArgs e)
        {
            // Puts the overall rows back and restyles the tabs as openbuttonstyle does.
            standingsList.ItemsSource = BSeasonTable;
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
        private async void btnAway_Clicked(object sender, EventArgs e)
        {
            // Shows the away rows and moves the highlight to the away tab.
            standingsList.ItemsSource = BSeasonTableAway;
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

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            var data = (BasicSeasonTableLast)((Element)sender).BindingContext;
            // Passes the row's full competitor id and name with the league id and the group id
            // from the last load, so the details page opens for the same group.
            await Navigation.PushAsync(new BasketballTeamDetails(data.id,data.Team,viewModel.Item.LeagueId.ToString(),groupid));
        }

        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // Focusing the picker opens its selection list, so this tap opens the group choice.
            pckGruplar.Focus();
        }
    }
}
