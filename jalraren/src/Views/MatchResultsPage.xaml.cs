/*
 * Code-behind for a page that lists daily match summaries held by a view model, which the user can
 * filter by text or reload for a chosen date. Filtering points the list at a query over the view
 * model's collection, while a date change clears that collection, awaits the reload and points the
 * list back at it.
 */
using jalraren.Models;
using jalraren.Resources;
using jalraren.Services;
using jalraren.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatchResultsPage : ContentPage
    {
        MatchResultViewModel viewModel;

        public MatchResultsPage()
        {
            InitializeComponent();

            Title = AppResources.MAC_SONUCLARI;

            BindingContext = viewModel = new MatchResultViewModel();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only an empty collection sets IsBusy, so returning to an already loaded page does
            // not mark it busy again.
            if (viewModel.BDailySummaries.Count == 0)
            {
                viewModel.IsBusy = true;
            }
        }

        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            dailyFList.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                dailyFList.ItemsSource = viewModel.BDailySummaries;
            }
            else
            {
                // Case-insensitive substring match on home team, away team or league name; the
                // query is lazy and reruns whenever the list enumerates it.
                dailyFList.ItemsSource = viewModel.BDailySummaries.Where(i => i.HomeTeam.ToLower().Contains(e.NewTextValue.ToLower()) || i.AwayTeam.ToLower().Contains(e.NewTextValue.ToLower()) || i.LeagueName.ToLower().Contains(e.NewTextValue.ToLower()));
            }
            dailyFList.EndRefresh();
        }

        async void liveClose_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        async void tappedDailyM_Tapped(object sender, EventArgs e)
        {
          
        }

        async void dpDailyresult_DateSelected(object sender, DateChangedEventArgs e)
        {

            var selectDate = dpDailyresult.Date.ToString("yyyy-MM-dd");
            viewModel.BDailySummaries.Clear();
            await viewModel.ExecuteDailySummariesCommand(selectDate);
            // Reassigning the full collection drops any earlier text filter.
            dailyFList.ItemsSource = viewModel.BDailySummaries;

        }

        public enum ListViewCachingStrategy
        {
            RetainElement = 0,
            RecycleElement = 1,
            RecycleElementAndDataTemplate = 2,
        }
    }
}
