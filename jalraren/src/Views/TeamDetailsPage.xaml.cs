/*
 * Shows a team's profile page. The parameterless constructor binds a view model built from a table
 * row whose id is "1". The other constructor fills the flag and team name straight from the given
 * view model's Item. It then rewrites the manager, team and venue labels each time the profile
 * collection changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.ViewModels;
using static jalraren.Models.SeasonTables;
using jalraren.Resources;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamDetailsPage : ContentPage
    {
        TeamDetailsView viewModel;
		public TeamDetailsPage()
        {
            InitializeComponent();
            BindingContext = viewModel = new TeamDetailsView(null);
            Title = "";

            // Only id is set on this row, so the view model gets nothing else from it.
            BasicSeasonTableLast item = new BasicSeasonTableLast { id = "1" };
            viewModel = new TeamDetailsView(item);
            BindingContext = viewModel;
        }

        void WriteTeamMain() {
            // Runs on every collection change, including removals. If the collection is empty the
            // labels keep their current text, and only the first profile entry is ever read.
            if (viewModel.BTeamTeamProfile.Count != 0) {
                lblManagerName.Text = viewModel.BTeamTeamProfile[0].ManagerName;
                lblTeamName.Text = viewModel.BTeamTeamProfile[0].TeamName;
                lblVenueName.Text = viewModel.BTeamTeamProfile[0].VenueName;
            }
        }
        public TeamDetailsPage(TeamDetailsView viewModel)
        {
            InitializeComponent();
            BindingContext = this.viewModel = viewModel;

            // This requires viewModel.Item with Flag and Team set, because ToString is called on
            // each of them.
            imgTeamFlag.Source = viewModel.Item.Flag.ToString();
            lblTeamName.Text = viewModel.Item.Team.ToString();
            this.Title = AppResources.TAKIM_PROFIL;
            // The manager and venue come with the profile, which loads after the page is built.
            viewModel.BTeamTeamProfile.CollectionChanged += (sender, e) => WriteTeamMain();
        }
    }
}
