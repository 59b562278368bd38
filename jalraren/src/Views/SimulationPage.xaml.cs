/*
 * Counts up on the Logo label from the moment the page is built, ticking every 50 ms, and shows a
 * completion alert when the countdown reaches zero.
 */
using System;
using jalraren.Resources;
using FFImageLoading;
using Xamarin.CommunityToolkit;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulationPage : ContentPage
    {
        public SimulationPage()
        {
            InitializeComponent();
            RunTimer(900, 0);
        }


        private void RunTimer(double time, double minute)
        {
            // Starting at 900 and subtracting 10 per tick, the timer runs 90 ticks (4.5 seconds),
            // so the label goes from 1 to 90.
            Device.StartTimer(TimeSpan.FromMilliseconds(50), () =>
            {
                minute++;
                time = time - 10;
                Logo.Text = $"{minute}";
            
                if (time == 0)
                {
                    DisplayAlert(AppResources.TAMAMLANDI, AppResources.MAC_ANALİZ, "Ok");
                  
                    // Returning false stops the timer, while true keeps it repeating.
                    return false;
                }

                return true;

            });


        }
    }
}
