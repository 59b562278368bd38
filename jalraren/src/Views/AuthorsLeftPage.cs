/*
 * Shows a list of authors from AuthorsViewModel, which the constructor binds and asks to load
 * through its LoadTopList command. The constructor also warns when there is no connection and may
 * preload an interstitial ad. Tapping an item opens that author's coupons page. Two close handlers
 * either pop a modal or switch the root MainPage to the Lives menu entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Models;
using jalraren.ViewModels;
using jalraren.Resources;
using MarcTron.Plugin;
using Xamarin.Essentials;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthorsLeftPage : ContentPage
    {
        AuthorsViewModel viewModel;
        private MainPage RootPage => Application.Current.MainPage as MainPage;

        public AuthorsLeftPage()
        {
            InitializeComponent();

            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, AppResources.GERI);

            BindingContext = viewModel = new AuthorsViewModel();

            viewModel.LoadTopList.Execute(new object());
            Title = AppResources.EDITORLER;

            if (!CrossConnectivity.Current.IsConnected)
            {
                DisplayAlert(AppResources.UYARI, AppResources.INTERNET_UYARI, AppResources.TAMAM);
            }

            // An ad is requested only if none is loaded yet, the "AdsClicked" property exists, and
            // its JSON list lacks today's day-month-two-digit-year string. With no such property,
            // nothing is loaded.
            if (!CrossMTAdmob.Current.IsInterstitialLoaded())
            {
                if (Application.Current.Properties.ContainsKey("AdsClicked"))
                {
                    if (!JsonConvert.DeserializeObject<List<string>>(Application.Current.Properties["AdsClicked"] as string).Contains(DateTime.Now.ToString("dd-MM-yy")))
                    {
                        CrossMTAdmob.Current.LoadInterstitial(AdsIdList.InterstitialId);
                    }
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Busy is set only while the list is still empty, so a page that already has items is
            // not flagged busy.
            if (viewModel.AuthorMainItems.Count == 0)
            {
                viewModel.IsBusy = true;
            }
        }
        
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext must be a RootAuthorsing, or the cast throws.
            Models.AuthorMainItem.RootAuthorsing author = (Models.AuthorMainItem.RootAuthorsing)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new AuthorsCouponsPage(new AuthorsCouponsModel(author)));
        }

        private void authorclose_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            // This needs the application's MainPage to be a MainPage, since RootPage is otherwise
            // null.
            await RootPage.NavigateFromMenu((int)MenuItemType.Lives);
        }
    }
}
