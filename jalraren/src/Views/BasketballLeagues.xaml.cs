/*
 * Fetches the main league list once, keeps the rows whose Sport is "basketball" and binds them to
 * LeaguesCollectionView. The load runs from the constructor; any failure, including a null Value
 * or mainLeagues, throws inside the try and leaves the list empty. A tap pushes
 * BasketballLeagueTable with a PointTableView for the tapped league.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models.MainLeagues;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    /// <summary>
    /// The basketball standings list: the basketball leagues of the main league list; a row opens
    /// that league's table.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasketballLeagues : ContentPage
    {
        public BasketballLeagues()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            Title = jalraren.Resources.AppResources.MENU_BASKETBOL_PUANDURUMU;
            // Not awaited: the rows appear once the list arrives.
            ExecuteLoadBasketballMainLeaguesCommand();
        }

        async Task ExecuteLoadBasketballMainLeaguesCommand()
        {
            IsBusy = true;
            try
            {
                var leagues = JsonConvert.DeserializeObject<RootMainLeague>(await new HttpClient().GetStringAsync("https://api.sportsleagues.example/api/MainLeagues/AllMainList"));
                // The comparison is exact and case-sensitive.
                LeaguesCollectionView.ItemsSource = leagues.Value.mainLeagues.Where(x => x.Sport == "basketball").ToList();
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the row's MainLeague.
            var mainLeague = (MainLeague)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new BasketballLeagueTable(new PointTableView(mainLeague)));
        }
    }
}
