using Xamarin.Forms;

namespace jalraren.Views
{
	public partial class NewMatchListPage : ContentPage
	{
        #region Timer Views
        public enum TimerState { On, Off, };
        public enum LiveState { Soccer, Basket, SoccerLive = Soccer, };
        #endregion

        #region Date State Views
        public enum DateState { Now, Other, Today = Now, };
        #endregion

        #region Tab State Page Views
        /// <summary>
        /// Declaration order sets the underlying values (Live 0, Fav 1, Soccer 2, Basket 3), so
        /// reordering changes any integer comparisons. DailySummaries, Today, All and LiveMatches
        /// are other names the pieces use for the live tab.
        /// </summary>
        public enum TabState { Live, Fav, Soccer, Basket, DailySummaries = Live, Today = Live, All = Live, LiveMatches = Live, }
        #endregion
    }
}
