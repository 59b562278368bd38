/*
 * Fetches question entries for the device's UI language from a web API, shows them in ssslist and
 * toggles an entry's answer when it is tapped. The constructor starts the load without awaiting
 * it, so the page opens empty and is filled once the response deserializes. Other taps open a web
 * page, or show an alert and then a mail link built from the tapped label's text.
 */
using static jalraren.Models.QuestionsModel;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopularQuestions : ContentPage
    {
        ObservableCollection<Value> listquestions { get; set; } = new ObservableCollection<Value>();
        public PopularQuestions()
        {
            InitializeComponent();
            GetSSS();
        }
        private async void GetSSS()
        {
            try
            {
                var client = new System.Net.Http.HttpClient();
                // Keeps only the language part of the culture name, so "en-US" becomes "en", while
                // a neutral name such as "tr" stays as it is.
                var currLanCode = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                {
                    Root sss = JsonConvert.DeserializeObject<Root>(await client.GetStringAsync($"https://api.portal.example/api/Sss/{currLanCode}"));
                    if (sss != null)
                    {
                        listquestions = new ObservableCollection<Value>(sss.Value);
                        ssslist.ItemsSource = listquestions;
                    }
                }
            }
            catch (Exception ex)
            {
                 
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                var item = (sender as BindableObject).BindingContext as Value;
                item.ShowAnswer = !item.ShowAnswer;
                // Finds the slot by Sort, so entries sharing a Sort value all map to the first
                // one; if nothing matches, index is -1 and the assignment throws into the catch.
                var index = listquestions.IndexOf(listquestions.FirstOrDefault(x => x.Sort == item.Sort));
                // Writing the slot back makes the collection raise a replace notification, which
                // redraws that row with its toggled answer.
                listquestions[index] = item;
                ssslist.ItemsSource = listquestions;
            }
            catch (Exception ex)
            {
                
            }
        }

        void TapGestureRecognizer_Tapped_2(System.Object sender, System.EventArgs e)
        {
            Device.OpenUri(new Uri($"https://www.portal.example/sikca-sorulan-sorular"));
        }

        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            // Assumes the sender is a Label; its Text becomes the mailto address.
            string address = (sender as Xamarin.Forms.Label).Text;
            await DisplayAlert(AppResources.UYARI, AppResources.DESTEK_MAIL_UYARI, AppResources.TAMAM);
            Device.OpenUri(new Uri($"mailto:{address}"));
        }
    }
}
