/*
 * Shows a popup listing five languages and, when a row is tapped, stores that language's culture
 * name in the app's persisted properties under "Language". It then applies the culture to the
 * current thread, closes the popup and replaces the main page. Tapping the language already stored
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using jalraren.Models;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguangePagePopup : PopupPage
    {
        /// <summary>
        /// Each Id is a culture name later passed to CultureInfo.CreateSpecificCulture; Icon and
        /// Text are only for display.
        /// </summary>
        List<Item> languages { get; set; }
        public LanguangePagePopup()
        {
            InitializeComponent();
            languages = new List<Item>();
            languages.Add(new Item { Id = "tr-TR", Icon = "tr.png", Text = "Türkçe" });
            languages.Add(new Item { Id = "en-GB", Icon = "en.png", Text = "English" });
            languages.Add(new Item { Id = "ru-RU", Icon = "ru.png", Text = "Pусский" });
            languages.Add(new Item { Id = "es-ES", Icon = "es.png", Text = "Español" });
            languages.Add(new Item { Id = "ar-SA", Icon = "arab.png", Text = "عربى" });
            languangelist.ItemsSource = languages;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped Grid's BindingContext is the row's Item from the bound list.
            Item item = ((Grid)sender).BindingContext as Item;
            // When no language has been stored yet, any choice is applied.
            if (!Application.Current.Properties.ContainsKey("Language"))
            {
                Application.Current.Properties["Language"] = item.Id;
                Application.Current.SavePropertiesAsync();
                // Number and date formatting stays tr-TR whatever is chosen; only the UI culture
                // follows the tap, e.g. English gives en-GB.
                CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture(item.Id);
                PopupNavigation.Instance.PopAsync();
                // A new MainPage is created so its content is built under the new UI culture.
                Application.Current.MainPage = new MainPage();
            }
            else
            {
                // Re-selecting the stored language leaves the popup open and changes nothing.
                if (Application.Current.Properties["Language"].ToString() != item.Id)
                {
                    Application.Current.Properties["Language"] = item.Id;
                    Application.Current.SavePropertiesAsync();
                    CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture("tr-TR");
                    CultureInfo.CurrentUICulture = CultureInfo.CreateSpecificCulture(item.Id);
                    PopupNavigation.Instance.PopAsync();
                    Application.Current.MainPage = new MainPage();
                }
            }
        }
    }
}
