/*
 * Code-behind for a localized About page whose close button hands navigation back to the
 * application's root page.
 */
using jalraren.Services;
using jalraren.ViewModels;
using jalraren.Views;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AboutPage : ContentPage
	{
        /// <summary>
        /// Evaluated on each access; yields null when the application's main page is not a
        /// MainPage.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;
		public AboutPage ()
		{
            InitializeComponent ();
            Title = jalraren.Resources.AppResources.HAKKIMIZDA;
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            // Asks the root page to show menu entry 0 instead of popping this page.
            await RootPage.NavigateFromMenu(0);
        }
    }
}
