/*
 * Binds the page to an ItemsViewModel created in the constructor, flags that model busy each time
 * the page appears while its TopListItems list is still empty, and closes the page from the modal
 * stack when the toolbar item is clicked.
 */
using jalraren.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IddaaPage : ContentPage
    {
        ItemsViewModel viewModel;
        public IddaaPage()
        {
            InitializeComponent();
            Title = jalraren.Resources.AppResources.DEGERLI_ORANLAR;
            BindingContext = viewModel = new ItemsViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs only while the list is empty, so returning to a filled page leaves IsBusy
            // alone.
            if (viewModel.TopListItems.Count == 0)
                viewModel.IsBusy = true;
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // Pops the top modal page, so this page has to have been pushed modally.
            await Navigation.PopModalAsync();
        }
    }
}
