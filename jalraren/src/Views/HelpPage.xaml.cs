/*
 * Help page that takes its title and back-button text from localized resources; its close button
 * asks the application's root MainPage to navigate to menu entry 0.
 */
using jalraren.Resources;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {
        /// <summary>
        /// Is null when the application's main page is not a MainPage.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;
        public HelpPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            Title = AppResources.YARDIM;
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu(0);
        }
    }
}
