/*
 * Shows a list from UnderOverViewModel on a Xamarin.Forms page, with two tab buttons that switch
 * between two loads of the same TopListItems collection. The constructor binds the view model and
 * starts the first load. Each button clears the shared collection, restyles both buttons, awaits
 * its own view model command and then rebinds the collection view.
 */
using jalraren.Models;
using static jalraren.Models.TopListItems;
using jalraren.Services;
using jalraren.ViewModels;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnderOverTopPage : ContentPage
    {

        UnderOverViewModel viewModel;
        public UnderOverTopPage()
        {
            InitializeComponent();

            BindingContext = viewModel = new UnderOverViewModel();
            Title = jalraren.Resources.AppResources.ITEMSPAGE_ALTUST_SAYFASI;
            // This is the same command the Latest button runs, so the page opens on that tab's
            // data.
            viewModel.ExecuteLoadItemsCommand();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // An empty list when the page appears is treated as a load still in progress.
            if (viewModel.TopListItems.Count == 0)
                viewModel.IsBusy = true;
        }

        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await this.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                // Reached when the modal pop throws; the page is then popped from the normal
                // navigation stack instead.
                await Navigation.PopAsync();
            }
        }

        async void btnLatest_Clicked(object sender, System.EventArgs e)
        {
            // Clearing first keeps rows from the other tab from mixing with the new load.
            viewModel.TopListItems.Clear();
            // The selected button gets zero margin and Gradient1, and the other gets DarkBG and a
            // -2 margin. The Completed handler mirrors this.
            btnLatest.Margin = 0;
            btnLatest.Background = Resources["Gradient1"] as LinearGradientBrush;
            btnCompleted.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnCompleted.Margin = new Thickness(-2);
            await viewModel.ExecuteLoadItemsCommand();
            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }

        async void btnCompleted_Clicked(object sender, System.EventArgs e)
        {
            viewModel.TopListItems.Clear();
            btnCompleted.Margin = 0;
            btnCompleted.Background = Resources["Gradient1"] as LinearGradientBrush;
            btnLatest.Background = Resources["DarkBG"] as LinearGradientBrush;
            btnLatest.Margin = new Thickness(-2);
            await viewModel.ExecuteLoadLastItemsCommand();
            ItemsCollectionView.ItemsSource = viewModel.TopListItems;
        }

        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            var item = (TopListL)((BindableObject)sender).BindingContext;
        }

        async private void TapGestureRecognizer_Tapped_1(object sender, System.EventArgs e)
        {
            var item = (TopListL)((BindableObject)sender).BindingContext;
        }
    }
}
