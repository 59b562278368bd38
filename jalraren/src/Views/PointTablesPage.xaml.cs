/*
 * Shows a league's standings table, with a header for the league and a picker for its groups. The
 * constructor that takes a view model fills the header and starts loading the first group. Each
 * load downloads the season standings as JSON in the current UI language. It rebuilds the group
 * list, fills the rows from the chosen group of the first standings entry, and sets the view
 * model's IsBusy flag, which OnAppearing also sets. Choosing a group reloads the whole season for
 * that group's index, and tapping a row opens that team's details.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.Models.LeagueGroups;
using jalraren.Models.MainLeagues;
using static jalraren.Models.SeasonTables;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PointTablesPage : ContentPage
    {
        /// <summary>
        /// The view model the page is bound to; its Item supplies the league id, flag and name.
        /// </summary>
        private PointTableView viewModel;
        public BasicSeasonTable lastMatchItem;
        /// <summary>
        /// The picker's items, in the same order as the season's groups, so a picker index is also
        /// a group index.
        /// </summary>
        public List<CboViewModel> lastLeagueGroups;

        private MainPage RootPage => Application.Current.MainPage as MainPage;
        public MainLeague Item { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }

        public Command LoadAllResultSummaries { get; set; }
      

        /// <summary>
        /// Binds a view model for league id 1, which replaces the one first made with a null
        /// league.
        /// </summary>
        public PointTablesPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            BindingContext = viewModel = new PointTableView(null);
            this.Title = "";

            MainLeague mainLeague = new MainLeague { LeagueId = 1 };

            PointTableView pointTableView = new PointTableView(mainLeague);

            this.viewModel = pointTableView;
            this.BindingContext = pointTableView;
        }

        /// <summary>
        /// Goes back to the Lives menu entry through the application's root page.
        /// </summary>
        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.Lives);
        }


        public PointTablesPage(PointTableView viewModel)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            // The view model's table, which OnAppearing checks and the list is bound to.
            BSeasonTable = viewModel.BSeasonTable;
            lastLeagueGroups = new List<CboViewModel>();
            BindingContext = this.viewModel = viewModel;
            imgLeagueFlag.Source = viewModel.Item.LeagueFlag;
            lblLeagueName.Text = viewModel.Item.LeagueName;

            this.Title = jalraren.Resources.AppResources.PUAN_DURUMU;
            // Not awaited, so the constructor returns while the table is still loading. The load
            // shows the group picker when the season has more than one group.
            pckGruplar.IsVisible = false;
            ExecuteDailySummariesCommand(viewModel.Item.LeagueId.ToString(), 0);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sets busy only while the table is still empty; the load clears it.
            if (viewModel.BSeasonTable.Count == 0)
                viewModel.IsBusy = true;
        }

      

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Each row is bound to its table entry, so the tapped view's binding context is the
            // team to open.
            var lastStatistic = (BasicSeasonTableLast)((View)sender).BindingContext;
            await Navigation.PushAsync(new TeamDetailsPage(new TeamDetailsView(lastStatistic)));
        }

        /// <summary>
        /// Downloads the season again and shows the group at this position, for example 1 for the
        /// second group.
        /// </summary>
        public void GetGroups(int groupId)
        {
            ExecuteDailySummariesCommand(viewModel.Item.LeagueId.ToString(), groupId);
        }

        public async Task ExecuteDailySummariesCommand(string LeagueId, int GroupId)
        {
            // The view model's flag: the list's RefreshView shows it.
            viewModel.IsBusy = true;

            try
            {
                BSeasonTable.Clear();


                var client = new HttpClient();
                // Keeps only the language part of the culture name, so "en-US" gives "en".
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The league id is sent as the SeasonId query value.
                var data = await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/" + lang + "?SeasonId=" + LeagueId);
             
                var seasonTable = JsonConvert.DeserializeObject<RootSeason>(data);

                if (seasonTable != null)
                {
                    // Counts from 0 in the order the groups arrive, so each item's Id matches its
                    // index in the groups list.
                    int groupIndex = 0;
                    // The groups are listed afresh on every load. The picker keeps the same list
                    // instance, so a group switch leaves its items and selection as they are.
                    lastLeagueGroups.Clear();
                    if (seasonTable.Value.standings[0].groups.Count > 0)
                    {
                        foreach (var selection in seasonTable.Value.standings[0].groups)
                        {
                            // The group label is the text after the last comma ("..., Group A"
                            // gives "Group A"), or the whole name when it has none.
                            var isim = selection.name.Split(',');

                            lastLeagueGroups.Add(new CboViewModel()
                            {
                                Id = groupIndex,
                                Name = isim[isim.Length - 1].Trim()
                            });
                            groupIndex++;
                        }
                    }
                    BSeasonTable.Clear();

                    // GroupId picks the group by position: 0 on the first load, or the picker's
                    // index after a choice.
                    for (int i = 0; i < seasonTable.Value.standings[0].groups[GroupId].standings.Count; i++)
                    {
                        // The competitor id is split on colons, and its third part names the
                        // team's image; an id such as "x:y:42" gives "42".
                        string[] bolum = seasonTable.Value.standings[0].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
                        // The numeric columns are stored as text for display, and the id is kept
                        // for the details page.
                        BSeasonTable.Add(new BasicSeasonTableLast()
                        {
                            id = (seasonTable.Value.standings[0].groups[GroupId].standings[i].competitor.id),
                            Flag = "https://images.example/images/Soccer/teams/" + bolum[2].ToString() + ".png",
                            ListNum = seasonTable.Value.standings[0].groups[GroupId].standings[i].rank.ToString(),
                            Team = seasonTable.Value.standings[0].groups[GroupId].standings[i].competitor.name,
                            Ended = seasonTable.Value.standings[0].groups[GroupId].standings[i].played.ToString(),
                            Winned = seasonTable.Value.standings[0].groups[GroupId].standings[i].win.ToString(),
                            Drawed = seasonTable.Value.standings[0].groups[GroupId].standings[i].draw.ToString(),
                            Lossed = seasonTable.Value.standings[0].groups[GroupId].standings[i].loss.ToString(),
                            Golaed = seasonTable.Value.standings[0].groups[GroupId].standings[i].goals_for.ToString(),
                            Eated = seasonTable.Value.standings[0].groups[GroupId].standings[i].goals_against.ToString(),
                            Averaged = seasonTable.Value.standings[0].groups[GroupId].standings[i].goals_diff.ToString(),
                            Points = seasonTable.Value.standings[0].groups[GroupId].standings[i].points.ToString()
                        });
                    }
                    // The same list instance is assigned on every load, so the picker's items stay
                    // as they were after a group switch.
                    pckGruplar.ItemsSource = lastLeagueGroups;
                    // Shows the picker only when there are two or more groups; a season with a
                    // single group hides it.
                    pckGruplar.IsVisible = lastLeagueGroups.Count > 1;

                    // Points the list at the view model's collection, which was cleared and
                    // refilled above.
                    CouponCollectionView.ItemsSource = BSeasonTable;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after a completed load and after any exception from the download, the
                // parsing or the indexing, so the busy flag never stays set; a failed load leaves
                // the table cleared.
                viewModel.IsBusy = false;
            }
        }

        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // Passes the selected position on as the group index, since the picker's items follow
            // the season's group order.
            GetGroups(pckGruplar.SelectedIndex);
        }
    }
}
