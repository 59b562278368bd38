/*
 * Shows a list of authors bound to a view model, starts loading it in the constructor, warns when
 * there is no connection, and may preload an interstitial ad. The ad loads only when none is
 * loaded yet, an "AdsClicked" entry exists, and today's date is absent from it. Tapping an author
 * opens that author's coupons page, and the toolbar item closes the page.
 */
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthorsMainPage : ContentPage
    {
        private AuthorsViewModel viewModel;

        public AuthorsMainPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            BindingContext = viewModel = new AuthorsViewModel();
            viewModel.LoadTopList.Execute(new object());
            Title = AppResources.EDITORLER;

            if (!(CrossConnectivity.Current.IsConnected))
            {
                DisplayAlert(AppResources.UYARI, AppResources.INTERNET_UYARI, AppResources.TAMAM);
            }
               
            if (!MarcTron.Plugin.CrossMTAdmob.Current.IsInterstitialLoaded())
            {
                if ((Application.Current.Properties).ContainsKey("AdsClicked"))
                {

                    List<string> adsdates = JsonConvert.DeserializeObject<List<string>>((string)Application.Current.Properties["AdsClicked"]);
                    // Stored dates must match the "dd-MM-yy" form, e.g. "05-03-24"; with no stored
                    // entry, no ad is loaded.
                    if (!adsdates.Contains(DateTime.Now.ToString("dd-MM-yy")))
                    {

                        MarcTron.Plugin.CrossMTAdmob.Current.LoadInterstitial(AdsIdList.InterstitialId);
                    }
                }

            }
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Loading already began in the constructor, so busy is set only while no items have
            // arrived yet.
            if (viewModel.AuthorMainItems.Count == 0)
                viewModel.IsBusy = true;
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped Grid carries the author item as its BindingContext.
            var author = (sender as Grid).BindingContext as Models.AuthorMainItem.RootAuthorsing;
            await Navigation.PushAsync(new AuthorsCouponsPage(new AuthorsCouponsModel(author)));
        }
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // The modal pop is tried first, and the regular pop is used if it throws, so this
            // works whether the page was shown modally or pushed.
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception)
            {
                await Navigation.PopAsync();
            }
        }

    }
}
