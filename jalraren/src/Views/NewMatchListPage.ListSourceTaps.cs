/*
 * Handles taps and toggles on the match list page. Tapping a match or a league header reads the
 * tapped row's binding context and pushes a page chosen by the current tab and live sub-tab. The
 * two live buttons swap the list between the soccer and basketball live collections, and
 * SetListSource shows a grouped collection with an optional case-insensitive team-name filter. The
 * State and liveState fields are read by every tap handler, so a tap on the live tab routes by
 * whichever sub-tab the live buttons last set. viewModel.Start runs before navigation, and
 * SetListSource calls viewModel.Stop on each path.
 */
using jalraren.Models;
using jalraren.Models.MainLeagues;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Plugin.MtAdmob;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        /// <summary>
        /// The detail page is chosen by the tab first, and GameType "S" or "B" is consulted only
        /// when neither the soccer nor the basket tab (directly or through the matching live
        /// sub-tab) applies. For example, State LiveMatches with liveState Basket opens
        /// NewBasketballCouruselView whatever GameType says. Any exception, including a failed cast
        /// of the binding context, is swallowed and nothing is pushed.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            try
            {
                viewModel.Start();

                var item = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
                // The flag passed on is "YES" only when the row's icon equals that exact image
                // name, and an empty string otherwise.
                var iddaali =item.IsIddaaLive == "canligorusme.png" ? "YES" : "";

                if(State == TabState.Soccer || (State==TabState.LiveMatches && liveState == LiveState.Soccer))
                {
                    await Navigation.PushAsync(
                    new
                        NewCouruselViewTest(item.EventId, item.EventStatus, item.Statistics, item.IddaaCode, "SOCCER", iddaali, false));
                }
                else if (State == TabState.Basket || (State == TabState.LiveMatches && liveState == LiveState.Basket))
                {
                    await Navigation.PushAsync(
                    new
                        NewBasketballCouruselView(item.EventId, item.EventStatus, item.Statistics, item.IddaaCode, "BASKETBALL", iddaali, false));
                }
                else if(item.GameType=="S")
                {
                    await Navigation.PushAsync(
                    new
                        NewCouruselViewTest(item.EventId, item.EventStatus, item.Statistics, item.IddaaCode, "SOCCER", iddaali, false));
                }
                else if (item.GameType == "B")
                {
                    await Navigation.PushAsync(
                    new
                        NewBasketballCouruselView(item.EventId, item.EventStatus, item.Statistics, item.IddaaCode, "BASKETBALL", iddaali, false));
                }


            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Marks the soccer live button as selected (dark grey background, tan border) and the
        /// basketball one as unselected, then shows the soccer live list, or the empty-state view
        /// when it has no matches.
        /// </summary>
        private void LiveSoccer_Clicked(object sender, EventArgs e)
        {
            FutbolLive.BackgroundColor = Color.FromHex("#353b48");
            BasketballLive.BackgroundColor = Color.FromHex("#000000");
            livebasketballicon.BorderColor = Color.FromHex("#000000");
            livesoccericon.BorderColor = Color.FromHex("#D9C1A1");
            liveState = LiveState.Soccer;
            // When the collection is empty, ItemsSource is left unchanged and the old list is only
            // hidden.
            if (LiveSoccerMatches.Count == 0)
            {
                NoMatch.IsVisible = true;
                matchList.IsVisible = false;

            }
            else
            {

                matchList.ItemsSource = LiveSoccerMatches;
                matchList.IsVisible = true;
                NoMatch.IsVisible = false;
            }

        }
        /// <summary>
        /// Mirrors LiveSoccer_Clicked for basketball: it swaps the colours, sets liveState to
        /// Basket and shows LiveBasketMatches or the empty-state view.
        /// </summary>
        private void LiveBasket_Clicked(object sender, EventArgs e)
        {
            FutbolLive.BackgroundColor = Color.FromHex("#000000");
            BasketballLive.BackgroundColor = Color.FromHex("#353b48");
            livesoccericon.BorderColor = Color.FromHex("#000000");
            livebasketballicon.BorderColor = Color.FromHex("#D9C1A1");
            liveState = LiveState.Basket;
            if (LiveBasketMatches.Count == 0)
            {
                NoMatch.IsVisible = true;
                matchList.IsVisible = false;

            }
            else
            {
                matchList.ItemsSource = LiveBasketMatches;
                matchList.IsVisible = true;
                NoMatch.IsVisible = false;
            }

        }


        private async void League_Tapped(object sender, EventArgs e)
        {
            try
            {
                viewModel.Start();
                var item = (NewMyArrayGroupedX)(sender as BindableObject).BindingContext;

                // The third colon-separated segment of SrLeagueId becomes the numeric league id.
                // An id with fewer than three segments, or a non-numeric third segment, throws,
                // and the catch ends the tap without navigating.
                var idParts = item.SrLeagueId.Split(':');
                MainLeague league = new MainLeague()
                {
                    LeagueFlag = item.LeagueId,
                    Id = 1,
                    LeagueName = item.LeagueName,
                    LeagueId = Convert.ToInt32(idParts[2])
                };

                // If the tab is neither soccer nor basketball, either directly or through the live
                // sub-tab, a league tap opens no page.
                if (State == TabState.Soccer || (State == TabState.LiveMatches && liveState == LiveState.Soccer))
                {
                    // This one league id is sent to Euro2020LeftPage instead of LeaguesPage.
                    if (league.LeagueId.ToString() != "58428")
                    {
                        await Navigation.PushAsync(new LeaguesPage(league.LeagueId.ToString(), league.LeagueFlag, league.LeagueName, false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new Euro2020LeftPage(league.LeagueId.ToString()));
                    }
                }
                else if (State == TabState.Basket || (State == TabState.LiveMatches && liveState == LiveState.Basket))
                {
                    await Navigation.PushAsync(new NewBasketballLeagues(league.LeagueId.ToString(), league.LeagueFlag, league.LeagueName, false));
                }

            }
            catch (Exception)
            {
            }
        }
        private void SetListSource(ObservableCollection<NewMyArrayGroupedX> sourceData)
        {
            // An empty source hides the list and stops viewModel at once, without assigning
            // ItemsSource.
            if (sourceData.Count == 0)
            {
                NoMatch.IsVisible = true;
                matchList.IsVisible = false;

                viewModel.Stop();
                return;

            }

            if (!String.IsNullOrEmpty(searchEntry.Text))
            {
                var filteredGroups = new ObservableCollection<NewMyArrayGroupedX>();
                // A group is kept when any of its matches has a home or away name containing the
                // search text, with both sides lowercased before comparing.
                var matchingGroups = sourceData.Where(x => x.Any(xr => xr.HomeName.ToLower().Contains(searchEntry.Text.ToLower()) || xr.AwayName.ToLower().Contains(searchEntry.Text.ToLower())));
                foreach (var item in matchingGroups)
                {
                    NewMyArrayGroupedX filteredGroup = new NewMyArrayGroupedX();
                    filteredGroup.LeagueId = item.LeagueId;
                    filteredGroup.SrLeagueId = item.SrLeagueId;
                    filteredGroup.LeagueName = item.LeagueName;

                    // Only the matching rows are copied into a new group that carries the same
                    // league fields. For example, a league with three matches where only one home
                    // name contains "ars" appears with a single row.
                    foreach (var item2 in item)
                    {
                        if (item2.HomeName.ToLower().Contains(searchEntry.Text.ToLower()) || item2.AwayName.ToLower().Contains(searchEntry.Text.ToLower()))
                        {
                            filteredGroup.Add(item2);
                        }
                    }
                    filteredGroups.Add(filteredGroup);
                }

                // The ItemsSource assignment and viewModel.Stop are queued to the main thread,
                // while the visibility changes below run immediately on the calling thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    matchList.ItemsSource = filteredGroups;
                    viewModel.Stop();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    matchList.ItemsSource = sourceData;
                    viewModel.Stop();
                });
            }

            matchList.IsVisible = true;
            NoMatch.IsVisible = false;
            
        }

        /// <summary>
        /// Closes the page by popping it from the modal stack.
        /// </summary>
        private async void Close_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
