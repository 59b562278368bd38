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
        private PointTableView viewModel;
        public BasicSeasonTable lastMatchItem;
        public List<CboViewModel> lastLeagueGroups;

        private MainPage RootPage => Application.Current.MainPage as MainPage;
        public MainLeague Item { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }

        public Command LoadAllResultSummaries { get; set; }
      

        public PointTablesPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            // This binding is replaced a few lines below by a view model for league 1.
            BindingContext = viewModel = new PointTableView(null);
            this.Title = "";

            MainLeague mainLeague = new MainLeague { LeagueId = 1 };

            PointTableView pointTableView = new PointTableView(mainLeague);

            this.viewModel = pointTableView;
            this.BindingContext = pointTableView;
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.Lives);
        }


        public PointTablesPage(PointTableView viewModel)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            BSeasonTable = new ObservableCollection<BasicSeasonTableLast>();
            lastLeagueGroups = new List<CboViewModel>();
            BindingContext = this.viewModel = viewModel;
            imgLeagueFlag.Source = viewModel.Item.LeagueFlag;
            lblLeagueName.Text = viewModel.Item.LeagueName;

            this.Title = jalraren.Resources.AppResources.PUAN_DURUMU;
            // Not awaited, so the constructor returns while the table is still loading.
            ExecuteDailySummariesCommand(viewModel.Item.LeagueId.ToString(), 0);
            // The group picker is shown only for these two league ids; every other league uses
            // group 0 alone.
            if (viewModel.Item.LeagueId.ToString() == "77549" | viewModel.Item.LeagueId.ToString() == "77717" )
            {
                pckGruplar.IsVisible = true;
            }
            else { pckGruplar.IsVisible = false; }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sets busy only while the view model's own table is empty; loads here fill the page's
            // BSeasonTable, not that one.
            if (viewModel.BSeasonTable.Count == 0)
                viewModel.IsBusy = true;
        }

      

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var lastStatistic = (BasicSeasonTableLast)((View)sender).BindingContext;
            await Navigation.PushAsync(new TeamDetailsPage(new TeamDetailsView(lastStatistic)));
        }

        public void GetGroups(int groupId)
        {
            ExecuteDailySummariesCommand(viewModel.Item.LeagueId.ToString(), groupId);
        }

        public async Task ExecuteDailySummariesCommand(string LeagueId, int GroupId)
        {
            IsBusy = true;

            try
            {
                // The table is cleared before the request, so a failed load leaves it empty rather
                // than showing the previous group.
                BSeasonTable.Clear();


                var client = new HttpClient();
                // Only the language part of the culture name is sent, so "tr-TR" becomes "tr".
                var lang = CultureInfo.CurrentUICulture.Name.ToString().Split('-')[0];
                var data = await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/" + lang + "?SeasonId=" + LeagueId);
             
                var LDSP = JsonConvert.DeserializeObject<RootSeason>(data);

                if (LDSP != null)
                {
                    int y = 0;
                    // Only standings[0] is read; an empty standings list throws here, and the
                    // catch leaves the table empty.
                    if (LDSP.Value.standings[0].groups.Count > 0)
                    {
                        foreach (var selection in LDSP.Value.standings[0].groups)
                        {
                            // The group label is the text after the first comma; a name without a
                            // comma throws on isim[1] and stops the whole load.
                            var isim = selection.name.Split(',');

                            // Groups are appended on every call and the list is never cleared, so
                            // each reload or group switch adds the same names again to the picker
                            // source.
                            lastLeagueGroups.Add(new CboViewModel()
                            {
                                Id = y,
                                Name = isim[1]
                            });
                            y++;
                        }
                    }
                    BSeasonTable.Clear();

                    // GroupId indexes the groups list directly, so it must match a picker
                    // position; an index past the end throws and the table stays empty.
                    for (int i = 0; i < LDSP.Value.standings[0].groups[GroupId].standings.Count; i++)
                    {
                        // The competitor id is split on ':' and its third part names the flag
                        // image, so an id with fewer than three parts throws.
                        string[] bolum = LDSP.Value.standings[0].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
                        BSeasonTable.Add(new BasicSeasonTableLast()
                        {
                            id = (LDSP.Value.standings[0].groups[GroupId].standings[i].competitor.id),
                            Flag = "https://images.example/images/Soccer/teams/" + bolum[2].ToString() + ".png",
                            ListNum = LDSP.Value.standings[0].groups[GroupId].standings[i].rank.ToString(),
                            Team = LDSP.Value.standings[0].groups[GroupId].standings[i].competitor.name,
                            Ended = LDSP.Value.standings[0].groups[GroupId].standings[i].played.ToString(),
                            Winned = LDSP.Value.standings[0].groups[GroupId].standings[i].win.ToString(),
                            Drawed = LDSP.Value.standings[0].groups[GroupId].standings[i].draw.ToString(),
                            Lossed = LDSP.Value.standings[0].groups[GroupId].standings[i].loss.ToString(),
                            Golaed = LDSP.Value.standings[0].groups[GroupId].standings[i].goals_for.ToString(),
                            Eated = LDSP.Value.standings[0].groups[GroupId].standings[i].goals_against.ToString(),
                            Averaged = LDSP.Value.standings[0].groups[GroupId].standings[i].goals_diff.ToString(),
                            Points = LDSP.Value.standings[0].groups[GroupId].standings[i].points.ToString()
                        });
                    }
                    pckGruplar.ItemsSource = lastLeagueGroups;

                    CouponCollectionView.ItemsSource = BSeasonTable;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            // SelectedIndex is -1 when nothing is selected, which fails the groups lookup and
            // leaves the table empty.
            int selectedIndex = pckGruplar.SelectedIndex;
            GetGroups(selectedIndex);
        }
    }
}
