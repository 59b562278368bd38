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
        /// Null when the application's main page is not a MainPage, which makes the home button
        /// throw.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;
		public AboutPage ()
		{
            InitializeComponent ();
            Title = jalraren.Resources.AppResources.HAKKIMIZDA;
            // Each construction of this page replaces any stored "FavMatches" value with this
            // fixed list.
            Application.Current.Properties["FavMatches"] = new List<string>
            {
                "24719708","23312021","23360739","23032179","23390967","23216943","22870833","23320353","23320343","23320349","23320339","23320345","23031421","23362705","23032981","23032987","23495961","22651643"
            };
            // Not awaited, so the constructor continues before the save completes; a failure in
            // the save is never observed here.
            Application.Current.SavePropertiesAsync();
        }

        private async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu(0);
        }
    }
}
