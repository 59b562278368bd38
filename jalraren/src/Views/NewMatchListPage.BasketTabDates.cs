/*
 * Handles taps on match rows plus the date and basketball tab buttons of the match list page. A
 * tap reads the tapped row's binding context as a match and opens either the soccer or the
 * basketball detail page. The active tab decides which, with the live-sport choice deciding on the
 * Today tab, and the match's GameType decides otherwise. The previous and next buttons move the
 * current sport's stored date by one day through SetDateFromModalPage. The basketball button
 * switches State, restyles all four tabs and rebinds the list to AllBasketMatches.
 */
using jalraren.Models;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Services;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            viewModel.Start();

            // The sender's BindingContext must be a NewMatchmodeldetailGroupedX, or the cast
            // throws.
            var match = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            // True unless IddaaCode equals the empty string; both detail pages receive it.
            bool iddaaControl = match.IddaaCode != "" ? true : false;
            string istvLink = null;

            // istvLink is "YES" only when the row shows the "canligorusme.png" image, and the
            // empty string otherwise.
            if (match.IsIddaaLive == "canligorusme.png")
                istvLink = "YES";
            else
                istvLink = "";

            // Tab state is checked before GameType, so GameType only matters on other tabs or on
            // Today with another live sport. If no branch matches, nothing is pushed, although
            // viewModel.Start() has already run.
            if (State == TabState.Soccer
                || (State == TabState.Today
                && liveState == LiveState.Soccer))
                await Navigation
                    .PushAsync(new NewCouruselViewTest(match.EventId,
                    match.EventStatus, match.Statistics,
                    match.IddaaCode, "SOCCER", istvLink,
                    iddaaControl));
            else if (State == TabState.Basket
                || (State == TabState.Today
                && liveState == LiveState.Basket))
                await Navigation
                    .PushAsync(new NewBasketballCouruselView
                (match.EventId,
                match.EventStatus, match.Statistics, match.IddaaCode, "BASKETBALL", istvLink,
                iddaaControl));


            else if (match.GameType == "S")
                await Navigation
                    .PushAsync(new NewCouruselViewTest(match.EventId,
                    match.EventStatus, match.Statistics,
                    match.IddaaCode, "SOCCER", istvLink,
                    iddaaControl));
            else if (match.GameType == "B")
                await Navigation
                    .PushAsync(new NewBasketballCouruselView
                (match.EventId,
                match.EventStatus, match.Statistics, match.IddaaCode, "BASKETBALL", istvLink,
                iddaaControl));
        }
        private void Prev_Date_Clicked(object sender, EventArgs e)
        {
            // Only the soccer and basketball tabs keep their own date, so on any other tab the
            // button does nothing.
            if (State == TabState.Soccer)
                SetDateFromModalPage(sender, dateSoccerGlobal.AddDays(-1));
            else if (State == TabState.Basket)
                SetDateFromModalPage(sender, dateBasketGlobal.AddDays(-1));
        }

        private void Next_Date_Clicked(object sender, EventArgs e)
        {
            if (State == TabState.Soccer)
                SetDateFromModalPage(sender, dateSoccerGlobal.AddDays(1));
            else if (State == TabState.Basket)
                SetDateFromModalPage(sender, dateBasketGlobal.AddDays(1));
        }

        private void Basket_Clicked(object sender, EventArgs e)
        {
            // Tapping the already active basketball tab is ignored, so the list is not rebuilt.
            if (State != TabState.Basket)
            {
                viewModel.Start();
                StopLiveMatches();
                State = TabState.Basket;
                #region renklendirme
                // Every other tab is reset to white text on black, and only the basketball tab
                // gets the gold icon and highlight colors.
                favIcon.Source = "tabfavicon.png";
                favLbl.TextColor = Color.White;
                favLyt.BackgroundColor = Color.Black;

                footIcon.Source = "tabfutbolicon.png";
                footLbl.TextColor = Color.White;
                footLyt.BackgroundColor = Color.Black;

                liveIcon.Source = "tabcanliicon.png";
                liveLbl.TextColor = Color.White;
                liveLyt.BackgroundColor = Color.Black;

                basketIcon.Source = "tabbasketicongold.png";
                basketLbl.TextColor = Color.FromHex("#D9C1A1");
                basketLyt.BackgroundColor = Color.FromHex("#444444");
                #endregion

                // Basketball hides the live-sport selector but shows the date bar, with the stored
                // basketball date written as day.month.year.
                liveStateLyt.IsVisible = false;
                dateLyt.IsVisible = true;
                searchEntry.Text = "";
                DailyTopMainGrid.BackgroundColor = Color.White;
                tarih.Text = dateBasketGlobal.ToString("dd.MM.yyyy");


                // Rebinding the list is queued on the main thread.
                Device
                    .BeginInvokeOnMainThread(() =>
                    {
                        SetListSource(AllBasketMatches);
                    });
            }
        }
    }
}
