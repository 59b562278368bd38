/*
 * Shows a list of popular bets from PopularTopViewModel and switches between two item sets with
 * two toggle buttons. The constructor binds the view model and starts loading the default set.
 * Each toggle clears the shared TopListItems collection, restyles both buttons to mark the active
 * one, awaits its load command, then points the collection view back at the collection.
 */
using jalraren.ViewModels;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopularBetsPage : ContentPage
    {
        PopularTopViewModel viewModel; 
        public PopularBetsPage()
        {
            InitializeComponent();
            // The same instance serves as the field and the binding context, so the handlers and
            // the XAML bindings share one TopListItems collection.
            BindingContext = viewModel = new PopularTopViewModel();
            Title = jalraren.Resources.AppResources.ORANI_DUSENLER;
            viewModel.ExecuteLoadItemsCommand();

            
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // IsBusy is raised only while nothing has been loaded yet.
            if (viewModel.TopListItems.Count == 0)
            {
                viewModel.IsBusy = true;
            }
        }
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            
            try
            {
                // If the modal pop throws, the catch pops from the regular navigation stack
                // instead.
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                await Navigation.PopAsync();
                
            }
        }
        
        private async void btnLatest_Clicked(object sender, EventArgs e)
        {
            // Clearing first leaves the list empty while the new set loads.
            viewModel.TopListItems.Clear();

            // The active button gets margin 0 and Gradient1, while the inactive one gets DarkBG
            // and a margin of -2.
            btnLatest.Margin = 0;
            btnLatest.Background = Resources["Gradient1"] as LinearGradientBrush;


            btnCompleted.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnCompleted.Margin = new Thickness(-2);

            await viewModel.ExecuteLoadItemsCommand();
            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }

        private async void btnCompleted_Clicked(object sender, EventArgs e)
        {
            viewModel.TopListItems.Clear();

            btnCompleted.Margin = 0;
            btnCompleted.Background = Resources["Gradient1"] as LinearGradientBrush;

            btnLatest.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnLatest.Margin = new Thickness(-2);

            // This mirrors btnLatest_Clicked with the two buttons swapped, but loads through
            // ExecuteLoadLastItemsCommand.
            await viewModel.ExecuteLoadLastItemsCommand();
            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var cont = (Models.TopListItems.TopListL)((Grid)sender).BindingContext;
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            var cont = (Models.TopListItems.TopListL)((StackLayout)sender).BindingContext;

        }
    }
}
