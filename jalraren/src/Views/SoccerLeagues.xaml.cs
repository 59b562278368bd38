/*
 * Loads the league list from a web API, keeps only the soccer leagues and shows them in a
 * collection view; tapping an item opens a point-table page for that league. The constructor
 * starts the load without awaiting it, and IsBusy marks the request while it runs.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Models;
using jalraren.Models.MainLeagues;
using jalraren.ViewModels;
using Newtonsoft.Json;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoccerLeagues : ContentPage
    {

        public SoccerLeagues()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            // The returned task is not awaited, so the page finishes constructing while the
            // request is still running; errors are handled inside the method.
            this.ExecuteLoadSoccerMainLeaguesCommand();
            this.Title = jalraren.Resources.AppResources.PUAN_DURUMU;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

        }

        async Task ExecuteLoadSoccerMainLeaguesCommand()
        {
            IsBusy = true;
            try
            {
                HttpClient client = new HttpClient();
                // DeserializeObject gives null when the response body is the JSON literal null,
                // which the check below guards against.
                var leagues = JsonConvert.DeserializeObject<RootMainLeague>(await client.GetStringAsync("https://api.sportsleagues.example/api/MainLeagues/AllMainList"));
                if (leagues != null)
                {
                    // The list holds every sport's leagues; this page lists the football ones.
                    AuthorsCollectionView.ItemsSource = leagues.Value.mainLeagues.Where(x => x.Sport == "soccer").ToList();
                }
            }
            catch (Exception)
            {       
             
            }
            finally
            {
                // Runs whether the request succeeds or throws, so the busy flag never stays set.
                IsBusy = false;
            }
        }

        async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The tapped view's BindingContext is the MainLeague item from ItemsSource, so the
            // cast depends on that binding.
            var mainLeague = (MainLeague)((BindableObject)sender).BindingContext;
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            await Navigation.PushAsync(new PointTablesPage(new ViewModels.PointTableView(mainLeague)));
        }
    }
}
