/*
 * Builds the side menu: a fixed list of localized entries shown in ListViewMenu, plus tap
 * handlers. Tapping a row passes that row's HomeMenuItem Id to the root MainPage's
 * NavigateFromMenu. Another handler always navigates with Id 0. The remaining handlers open
 * external social media pages outside the app.
 */
using jalraren.Models;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        List<HomeMenuItem> menuItems;
        /// <summary>
        /// Evaluated on every access, so it follows the current main page; the as-cast yields null
        /// when that page is not a MainPage.
        /// </summary>
        MainPage RootPage => Application.Current.MainPage as MainPage;

        public MenuPage()
        {
            InitializeComponent();

            
            menuItems = new List<HomeMenuItem>();
            // Navigation uses each item's Id, not its position: the second row carries Id 9, so
            // tapping it sends 9, not 1. Titles are read from AppResources once, here.
            menuItems = new List<HomeMenuItem>
            {
                new HomeMenuItem { Id = 0, Title = jalraren.Resources.AppResources.MENU_ANA_EKRAN, Icon="iconone.png" },
                new HomeMenuItem { Id = 9, Title = jalraren.Resources.AppResources.HABERLER, Icon="newspaper_icon.png" },
                new HomeMenuItem { Id = 1, Title = jalraren.Resources.AppResources.MENU_YORUMCULARIMIZ, Icon="icontwo.png" },
                new HomeMenuItem {Id = 8, Title = jalraren.Resources.AppResources.DILLER, Icon="settings.png" },
                new HomeMenuItem { Id = 4, Title = jalraren.Resources.AppResources.MENU_YARDIM, Icon="iconfour.png" },
                new HomeMenuItem { Id = 5, Title = jalraren.Resources.AppResources.MENU_GIZLILIK_POLITIKASI, Icon="iconsix.png" },
                new HomeMenuItem { Id = 6, Title = jalraren.Resources.AppResources.MENU_HAKKIMIZDA, Icon="iconseven.png" },
				new HomeMenuItem { Id = 7, Title = jalraren.Resources.AppResources.MENU_BIZE_ULASIN, Icon="iconeight.png" }
			};
            // A plain List is bound, so later changes to menuItems would not refresh the view.
            ListViewMenu.ItemsSource = menuItems;

        }

        /// <summary>
        /// Ignores the sender and always requests Id 0, the same destination as the first menu row.
        /// </summary>
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
           
            await RootPage.NavigateFromMenu(0);
              
        }

		/// <summary>
		/// This handler and the next four each open one fixed profile address through
		/// Device.OpenUri.
		/// </summary>
		void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("https://www.instagram.com/examplenews/"));
		}
		void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("https://twitter.com/examplenews/"));
		}
		void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("https://www.facebook.com/examplenews/"));
		}
		void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("https://www.linkedin.com/company/00000000/"));
		}
	
		void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
		{
            Device.OpenUri(new Uri("https://www.youtube.com/channel/UC0000000000000000000000"));
		}

		async void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
		{
            // The tapped view must be a BindableObject whose BindingContext is a HomeMenuItem;
            // otherwise this line throws before navigation.
            var menuItem = (HomeMenuItem)(sender as BindableObject).BindingContext;

            await RootPage.NavigateFromMenu(menuItem.Id);

        }







    }
}
