/*
 * Sets up a Xamarin.Forms page whose back-button title and page title come from localized
 * resources, and whose close button returns through the app's root MainPage to menu entry 0.
 */
using System;
using System.Collections.Generic;
using jalraren.ViewModels;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class ContactUsPage : ContentPage
    {
        /// <summary>
        /// The as cast yields null when the application's current main page is not a MainPage.
        /// </summary>
        MainPage RootPage { get => Application.Current.MainPage as MainPage; }
        ContactUsViewModel viewModel = new ContactUsViewModel();

        public ContactUsPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);

            Title = jalraren.Resources.AppResources.BIZE_ULASIN;

            List<string> feedbackTypes = new List<string>();
            feedbackTypes.Add("Şikayet");
            feedbackTypes.Add("Öneri");
            feedbackTypes.Add("Görüş");
        }
        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            // Relies on RootPage being non-null.
            await RootPage.NavigateFromMenu(0);
        }

    }
}
