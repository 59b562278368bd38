/*
 * Shows promotion images fetched from a web API for the current UI language in a carousel inside a
 * popup. A button steps through the images, and once the last one is reached its text becomes
 * "Bitir", so the next click closes the popup. Every close path raises ClosePage and then pops the
 * popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using jalraren.Models;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionPagePopup : PopupPage
    {
        /// <summary>
        /// Stays null until a response with a Value list arrives.
        /// </summary>
        ObservableCollection<PromotionModel.Value> imagelist{ get; set; }

        public PromotionPagePopup()
        {
            InitializeComponent();
            // GetImages is async void, so the constructor returns before the images are loaded.
            GetImages();
        }
        private async void GetImages() {
            try
            {
                var httpclient = new HttpClient();
                // Keeps only the language part of the culture name, for example "tr-TR" becomes
                // "tr".
                var languageCode = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var promotions = JsonConvert.DeserializeObject<PromotionModel.Root>(await httpclient.GetStringAsync("https://api.promotions.example/api/AppPromotions/" + languageCode));
                // A null or empty-valued response leaves the carousel without items, and any
                // failed request or bad JSON is swallowed below.
                if (promotions != null && promotions.Value != null) {
                    imagelist = new ObservableCollection<PromotionModel.Value>(promotions.Value);
                    imgcarousel.ItemsSource = imagelist;
                }

                
            }
            catch (Exception e)
            {
            }
        }
       public  event EventHandler ClosePage;
        private void Button_Clicked(object sender, EventArgs e)
        {
            // The same button acts as "next" and, once its text is "Bitir", as "close".
            if ((sender as Button).Text == "Bitir") 
            {
                ClosePage?.Invoke(sender, e);
                PopupNavigation.Instance.PopAsync(true);
            }
            if (imagelist == null)
                return;
             // Example with 3 images: position 1 moves to 2, then 2 == 2 sets the text to "Bitir".
             if (imgcarousel.Position <  imagelist.Count - 1)
            { imgcarousel.Position = imgcarousel.Position + 1; }
             if (imgcarousel.Position == imagelist.Count - 1) {
                (sender as Button).Text = "Bitir";
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            ClosePage?.Invoke(sender, e);
            PopupNavigation.Instance.PopAsync(true);
        }

        protected override bool OnBackButtonPressed()
        {
            ClosePage?.Invoke(new Object(), new EventArgs());
            PopupNavigation.Instance.PopAsync(true);
            // ClosePage fires before the popup is removed, so the caller is told on every close
            // path. True: handled here, so the popup is not popped a second time.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            ClosePage?.Invoke(new Object(), new EventArgs());
            PopupNavigation.Instance.PopAsync(true);
            // False: closed above, not again by the background tap.
            return false;
        }

        /// <summary>
        /// Swiping to the last image sets the finish text too, not only the button.
        /// </summary>
        private void imgcarousel_PositionChanged(object sender, PositionChangedEventArgs e)
        {
            if (imgcarousel.Position == imagelist.Count - 1)
            {
                Btn.Text = "Bitir";

            }
        }
    }
}
