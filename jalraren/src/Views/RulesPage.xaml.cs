/*
 * Fetches rule entries from a web API in the device's UI language, shows them in a list and
 * toggles an entry's detail when it is tapped. The constructor builds the view and then starts the
 * fetch without waiting for it. The fetch and the toggle handler share the collection field, which
 * the toggle updates in place. Two other tap handlers open a mail composer after an alert and open
 * a web page.
 */
using static jalraren.Models.RulesModel;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RulesPage : ContentPage
    {
        ObservableCollection<Value> listquestions;
        public RulesPage()
        {
            InitializeComponent();
            listquestions = new ObservableCollection<Value>();
            GetRules();
        }
        /// <summary>
        /// Runs as async void, so the page can appear before any data arrives, and any exception
        /// leaves the list as it was.
        /// </summary>
        async void GetRules()
        {
            try
            {

                HttpClient client = new HttpClient();
                // Keeps only the language part of the culture name: "en-US" becomes "en", and "tr"
                // stays "tr".
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var json = await client.GetStringAsync("https://api-jalraren.example/api/Sss/Rules/" + lang);
                var data = JsonConvert.DeserializeObject<Root>(json);
                if (data != null)
                {
                    listquestions = new ObservableCollection<Value>(data.Value);
                    ruleslist.ItemsSource = listquestions;
                }
            }
            catch (Exception) { }
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                Value question = ((BindableObject)sender).BindingContext as Value;
                question.ShowDetail = !question.ShowDetail;

                // Finds the entry by its Sort value, then writes it back into that slot. Replacing
                // an item in an ObservableCollection raises a change notification, so the list
                // redraws that row with the toggled detail.
                int index = listquestions.IndexOf(listquestions.FirstOrDefault(x => x.Sort == question.Sort));
                listquestions[index] = question;
                ruleslist.ItemsSource = listquestions;

            }
            catch (Exception) { }
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            string address = (sender as Label).Text;
            // Awaiting the alert means the mail composer opens only after the user dismisses it.
            await DisplayAlert(AppResources.UYARI, AppResources.DESTEK_MAIL_UYARI, AppResources.TAMAM);
            Device.OpenUri(new Uri("mailto:" + address));
        }

        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            // Opens the rules web page outside the app.
            Device.OpenUri(new Uri("https://www.jalraren.example/oyun-kurallari"));

        }
    }
}
