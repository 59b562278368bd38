/*
 * Hosts the side menu and swaps the detail page when a menu item is chosen. NavigateFromMenu
 * builds a menu page, wrapped in a NavigationPage, the first time its id is asked for and caches
 * it in MenuPages, so going back to an item shows its page with its navigation stack as it was
 * left. The home page is cached under the Lives id from the start. Three bindable colour
 * properties are defined for styling, and Activated is raised from OnAppearing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.PageModels;
using Xamarin.Forms;

namespace jalraren.Views
{
    /// <summary>
    /// The app's shell: the side menu as Flyout and the selected menu page, each in its own
    /// NavigationPage, as Detail. The home page (id 0) is the first Detail.
    /// </summary>
    public class RootView : FlyoutPage
    {
        /// <summary>
        /// Bindable, like the two below, so styles and bindings can set it; each defaults to
        /// Color.Default.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(RootView), Color.Default);

        public static readonly BindableProperty BarBackgroundColorProperty =
            BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(RootView), Color.Default);

        public static readonly BindableProperty PrimaryColorProperty =
            BindableProperty.Create(nameof(PrimaryColor), typeof(Color), typeof(RootView), Color.Default);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public Color BarBackgroundColor
        {
            get { return (Color)GetValue(BarBackgroundColorProperty); }
            set { SetValue(BarBackgroundColorProperty, value); }
        }

        public Color PrimaryColor
        {
            get { return (Color)GetValue(PrimaryColorProperty); }
            set { SetValue(PrimaryColorProperty, value); }
        }

        /// <summary>
        /// Raised each time the shell appears.
        /// </summary>
        public event EventHandler Activated;

        /// <summary>
        /// Menu id to its NavigationPage; entries are only added, never removed, so each page is
        /// built at most once.
        /// </summary>
        readonly Dictionary<int, NavigationPage> MenuPages = new Dictionary<int, NavigationPage>();

        public RootView()
        {
            BindingContext = new MainPageModel();
            FlyoutLayoutBehavior = FlyoutLayoutBehavior.Popover;
            Flyout = new MenuPage();
            Detail = new NavigationPage(new NewItemsPage());
            // The switch below has no case for Lives, so this entry is the only way that id
            // reaches a page.
            MenuPages.Add((int)MenuItemType.Lives, (NavigationPage)Detail);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Activated?.Invoke(this, EventArgs.Empty);
        }

        public async Task NavigateFromMenu(int id)
        {
            if (!MenuPages.ContainsKey(id))
            {
                // An id with no case adds nothing; TryGetValue below then leaves Detail unchanged,
                // but the flyout is still closed.
                switch ((MenuItemType)id)
                {
                    case MenuItemType.Authors:
                        MenuPages.Add(id, new NavigationPage(new AuthorsLeftPage()));
                        break;
                    case MenuItemType.SoccerStandings:
                        MenuPages.Add(id, new NavigationPage(new SoccerLeagues()));
                        break;
                    case MenuItemType.BasketballStandings:
                        MenuPages.Add(id, new NavigationPage(new BasketballLeagues()));
                        break;
                    case MenuItemType.Help:
                        MenuPages.Add(id, new NavigationPage(new HelpPage()));
                        break;
                    case MenuItemType.Privacy:
                        MenuPages.Add(id, new NavigationPage(new PrivacyPolicyPage()));
                        break;
                    case MenuItemType.About:
                        MenuPages.Add(id, new NavigationPage(new AboutPage()));
                        break;
                    case MenuItemType.Contact:
                        MenuPages.Add(id, new NavigationPage(new ContactUsPage()));
                        break;
                    case MenuItemType.Languages:
                        MenuPages.Add(id, new NavigationPage(new LanguageSettingsPage()));
                        break;
                    case MenuItemType.News:
                        MenuPages.Add(id, new NavigationPage(new NewsListPage()));
                        break;
                }
            }

            // Choosing the page already shown does not reassign Detail.
            if (MenuPages.TryGetValue(id, out var newPage) && Detail != newPage)
            {
                Detail = newPage;

                // On Android a short pause follows the swap, before the flyout is closed.
                if (Device.RuntimePlatform == Device.Android)
                    await Task.Delay(100);
            }

            IsPresented = false;
        }
    }
}
