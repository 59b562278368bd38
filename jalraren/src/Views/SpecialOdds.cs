/*
 * A page that lists the view model's TopListItems in one of two modes, chosen by two buttons. Each
 * button clears the list, restyles both buttons, reloads through its own view-model method and
 * rebinds the collection view. The constructor starts the first load, and a toolbar item closes
 * the page.
 */
using System;
using jalraren.Models;
using static jalraren.Models.TopListItems;
using jalraren.ViewModels;
using jalraren.Resources;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class SpecialOdds : ContentPage
    {
        /// <summary>
        /// Serves as the binding context, and every handler reads and refills its TopListItems.
        /// </summary>
        SpecialOddsViewModel viewModel;

        public SpecialOdds()
        {
            InitializeComponent();

            BindingContext = viewModel = new SpecialOddsViewModel();
            Title = AppResources.DEGERLI_ORANLAR;

            // Not awaited, so construction finishes while this first load runs.
            viewModel.ExecuteLoadItemsCommand();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // An empty list here means nothing has loaded yet, so the busy flag is raised.
            if (viewModel.TopListItems.Count == 0)
                viewModel.IsBusy = true;
        }

        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                // If popping a modal page throws, the page is popped from the regular navigation
                // stack instead.
                await Navigation.PopAsync();
            }
        }

        private async void btnLatest_Clicked(object sender, EventArgs e)
        {
            // Cleared first so items from the previous mode don't mix with the new load.
            viewModel.TopListItems.Clear();

            // The active button gets margin 0 and Gradient1, and the other gets DarkBG and margin
            // -2.
            btnLatest.Margin = 0;
            btnLatest.Background = Resources["Gradient1"] as LinearGradientBrush;

            btnCompleted.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnCompleted.Margin = -2;


            await viewModel.ExecuteLoadItemsCommand();

            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }

        private async void btnCompleted_Clicked(object sender, EventArgs e)
        {
            viewModel.TopListItems.Clear();

            btnCompleted.Margin = 0;
            btnCompleted.Background = Resources["Gradient1"] as LinearGradientBrush;

            btnLatest.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnLatest.Margin = -2;


            await viewModel.ExecuteLoadLastItemsCommand();
            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var kupon = (TopListL)((BindableObject)sender).BindingContext;
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            var item = (TopListL)((BindableObject)sender).BindingContext;
        }
    }
}
