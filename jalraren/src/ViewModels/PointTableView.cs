using System.Collections.ObjectModel;
using jalraren.Models.MainLeagues;
using Xamarin.Forms;
using static jalraren.Models.SeasonTables;

namespace jalraren.ViewModels
{
    /// <summary>
    /// The model of a league's standings page (PointTablesPage, BasketballLeagueTable): the league,
    /// a table and the busy flag the page's RefreshView shows. Item may be null.
    /// </summary>
    public class PointTableView : BaseViewModel
    {
        public MainLeague Item { get; set; }
        public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }

        /// <summary>
        /// The RefreshView's command. The pages load their tables themselves, so it only ends the
        /// refresh.
        /// </summary>
        public Command LoadAllResultSummaries { get; set; }

        public PointTableView(MainLeague item)
        {
            Item = item;
            BSeasonTable = new ObservableCollection<BasicSeasonTableLast>();
            LoadAllResultSummaries = new Command(() => IsBusy = false);
        }
    }
}
