/*
 * Lists five languages, marks the one matching the current UI culture, and on a tap stores the
 * chosen culture code under the "Language" application property, sets the thread cultures and
 * replaces the main page. The close button returns through the root MainPage's menu navigation.
 */
using jalraren.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageSettingsPage : ContentPage
    {
        public List<Item> languages { get; set; }
        /// <summary>
        /// Yields null when the application's main page is not a MainPage.
        /// </summary>
        private MainPage RootPage => Application.Current.MainPage as MainPage;

        public LanguageSettingsPage()
        {
            InitializeComponent();
            languages = new List<Item>();
            languages.Add(new Item { Id = "tr-TR", Icon = "tr.png", Text = "Türkçe" });
            languages.Add(new Item { Id = "en-GB", Icon = "en.png", Text = "English" });
            languages.Add(new Item { Id = "ru-RU", Icon = "ru.png", Text = "Pусский" });
            languages.Add(new Item { Id = "es-ES", Icon = "es.png", Text = "Español" });
            languages.Add(new Item { Id = "ar-SA", Icon = "arab.png", Text = "عربى" });
            foreach (var item in languages)
            {
                // The check icon goes only on the row whose Id equals the current UI culture name;
                // with "en-GB" active, English gets "check.png" and the rest get "".
                item.Description = CultureInfo.CurrentUICulture.Name == item.Id ? "check.png" : "";
            }
            languagelist.ItemsSource = languages;
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Each row's Grid carries its Item as BindingContext.
            var item = (Item)(sender as Grid).BindingContext;
            if (Application.Current.Properties.ContainsKey("Language"))
            {
                // Tapping the language already stored changes nothing; the comparison is against
                // the saved property, not the current culture.
                if (Application.Current.Properties["Language"].ToString() != item.Id)
                {
                    Application.Current.Properties["Language"] = item.Id;
                    Application.Current.SavePropertiesAsync();
                    CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                    CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture(item.Id);
                    // A new MainPage is built so its pages are constructed after the culture
                    // change.
                    Application.Current.MainPage = new MainPage();
                }
            }
            else
            {
                // With no stored language yet, any tap saves and applies the choice.
                Application.Current.Properties["Language"] = item.Id;
                Application.Current.SavePropertiesAsync();
                CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture(item.Id);
                Application.Current.MainPage = new MainPage();
            }
        }
        async void authorclose_Clicked_1(object sender, EventArgs e)
        {
            // Menu index 0 is passed to the root page's navigation.
            await RootPage.NavigateFromMenu(0);
        }
    }
}
