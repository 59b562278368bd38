/*
 * Downloads game awards as JSON when the page is built, and binds the non-empty result to the
 * AwList view with a height sized to the item count.
 */
using jalraren.Models;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AwardsPage : ContentPage
    {

        ObservableCollection<ValueAwards> awardslist { get; set; }

        public AwardsPage()
        {
            InitializeComponent();
            // GetAwards is async void and not awaited, so the constructor returns before any data
            // arrives and the list fills in later.
            GetAwards();
        }

        private async void GetAwards()
        {
            HttpClient client = new HttpClient();

            string allawards;
            try
            {
                allawards = await client.GetStringAsync("https://api.sportsnews.example/api/GameAwards");
            }
            catch (HttpRequestException)
            {
                // On a network error or timeout the page keeps its empty list, with no retry.
                return;
            }
            catch (TaskCanceledException)
            {
                return;
            }

            RootAwards rootAwards = JsonConvert.DeserializeObject<RootAwards>(allawards);

            // A null or empty Value leaves AwList's ItemsSource and height untouched.
            if(rootAwards.Value != null && rootAwards.Value.Count > 0)
            {
                awardslist = new ObservableCollection<ValueAwards>(rootAwards.Value);
                AwList.ItemsSource = awardslist;
                // Each row gets 150 units, so 4 awards request a height of 600.
                AwList.HeightRequest = awardslist.Count * 150;
                
            }

        }
    }
}
