/*
 * Loads the app's predictions each time the page appears and binds them to the list, giving each
 * item an anonymous view model. The tap handlers share one piece of state, the popup's visibility:
 * while it is shown, the coin and play taps do nothing, and only the close tap hides it again.
 */
using jalraren.Business;
using jalraren.Models;
using jalraren.Resources;
using System;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameControlPage : ContentPage
    {
        public GameControlPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var predictions = IAppBusiness.Instance.GetAppPredictions();

            // Teams joins the two Karsilasma fields with a spaced hyphen, so "A" and "B" give "A -
            // B".
            predictions.ForEach(i => i.ViewModel= new { HomepageDate = i.Tarih, Teams = $"{i.KarsilasmaEv + " - " + i.KarsilasmaDep}", Prediction = i.Tahmin, Result = i.Sonuc });

            listitems.ItemsSource = predictions;
        }

        async void TapGestureRecognizer_Tapped_6(object sender, EventArgs args)
        {
            // Ignores the tap while the popup is open.
            if (Popuplayout.IsVisible == true)
                return;
            await Navigation.PushAsync(new BuyCoinPage(), true);
        }

        async void TapGestureRecognizer_Tapped_2(object sender, EventArgs args)
        {
            if (Popuplayout.IsVisible == true)
                return;
            popupLoadingView.IsVisible = true;
            // The loading view stays visible until this await completes, and only then is the
            // popup shown.
            await StartPlayGameProcess();
            popupLoadingView.IsVisible = false;
            Popuplayout.IsVisible = true;
        }

        async void TapGestureRecognizer_Tapped_3(object sender, EventArgs args)
        {
            Popuplayout.IsVisible = false;
        }
    }
}
