/*
 * Shows a simulation entry page with one banner per sport, picked by the UI language, and gates
 * navigation on a stored login token. Each banner tap reads "UserToken" from the app's persisted
 * properties; a non-null value pushes that sport's match list, while a null value or any
 * exception, including an absent key, shows the same members-only alert.
 */
using System;
using System.Globalization;
using jalraren.Resources;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulationMainSelectionPage : ContentPage
    {
        public SimulationMainSelectionPage()
        {
            InitializeComponent();
            // Pages pushed on top of this one show this text as their back button title.
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            Title = AppResources.SIMULASYON;
            UILanguangeSettings();
            // Only the part before the first hyphen is used, so culture "en-GB" loads image
            // "soccersimbanner_en".
            futbol.Source = "soccersimbanner_" + CultureInfo.CurrentUICulture.Name.Split('-')[0];
            basket.Source = "basketsimbanner_" + CultureInfo.CurrentUICulture.Name.Split('-')[0];
        }
        public void UILanguangeSettings()
        {
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {

            }
            if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {


            }
            if (CultureInfo.CurrentUICulture.Name == "en-GB")
            {


            }
            if (CultureInfo.CurrentUICulture.Name == "ar-SA")
            {

            }
        }
        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Indexing Properties with a key never saved throws KeyNotFoundException, which
                // the catch below turns into the same alert as a null token.
                if (App.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushAsync(new SimulationMatchListPage());
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The alert is posted to the main thread, so the tap handler returns
                        // without waiting for it to be dismissed.
                        await DisplayAlert(AppResources.UYARI, AppResources.SIMULASYON_UYE, AppResources.TAMAM);
                    });
                }
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(AppResources.UYARI, AppResources.SIMULASYON_UYE, AppResources.TAMAM);
                });
            }
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            try
            {
                // Same gate as the soccer banner, leading to the basketball list instead.
                if (App.Current.Properties["UserToken"] != null)
                {
                    Navigation.PushAsync(new BasketballSimulationMatchList());
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(AppResources.UYARI, AppResources.SIMULASYON_UYE, AppResources.TAMAM);
                    });
                }
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(AppResources.UYARI, AppResources.SIMULASYON_UYE, AppResources.TAMAM);
                });
            }
        }
    }
}
