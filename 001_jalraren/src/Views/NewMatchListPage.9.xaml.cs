using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewMatchListPage : ContentPage
	{
        #region Timer Views
        public enum TimerState { On, Off, };
        public enum LiveState { Soccer, Basket, };
        #endregion

        #region Date State Views
        public enum DateState { Now, Other, };
        #endregion

        #region Tab State Page Views
        /// <summary>
        /// Declaration order sets the underlying values (Live 0, Fav 1, Soccer 2, Basket 3), so
        /// reordering changes any integer comparisons.
        /// </summary>
        public enum TabState { Live, Fav, Soccer, Basket, }
        #endregion
    }
}
