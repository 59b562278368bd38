/*
 * Handles the taps and text changes on the live scores page. The shared `state` field ("BAS" or
 * "SOC") decides which collection, list view and detail page each handler uses: "BAS" pairs
 * BBDailySummaries with dailyBList, and "SOC" pairs BDailySummaries with dailyFList. The two tab
 * handlers set `state` and swap the visible layout. The search box filters the current collection
 * into new groups without changing it. The favourite toggle keeps a favourites group at index 0 of
 * the current collection and syncs each change with the server, NotificationHelper and
 * `favorites`.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using jalraren.Helper;
using jalraren.Models.MainLeagues;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
    public partial class LiveScoresPage : ContentPage
    {
        /// <summary>
        /// Filters the current list by team name. When `state` is neither "BAS" nor "SOC" the
        /// handler changes nothing.
        /// </summary>
        private void Entry_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // BeginRefresh here and EndRefresh at the end wrap the ItemsSource swap, so the list
            // shows as refreshing while its source is replaced.
            if (state == "BAS")
            {
                dailyBList.BeginRefresh();
            }
            if (state == "SOC") { dailyFList.BeginRefresh(); }

            // Empty or whitespace text puts back the full collection. The filter below builds new
            // groups and never edits BBDailySummaries or BDailySummaries, so clearing the box
            // always restores every match.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                if (state == "BAS")
                {
                    dailyBList.ItemsSource = BBDailySummaries;
                }
                if (state == "SOC") { dailyFList.ItemsSource = BDailySummaries; }
            }
            else
            {
                if (state == "BAS")
                {
                    var filteredGroups = new ObservableCollection<NewMyArrayGroupedX>();
                    // Matching ignores case because both the query and the team names are lowered
                    // before Contains. The Where skips a league with no matching match, so no
                    // empty headers appear. Example: "ars" keeps a league whose home team is
                    // "Arsenal", and within it keeps only the matches whose home or away name
                    // contains "ars".
                    foreach (var league in BBDailySummaries.Where(x => x.Any(match => match.HomeName.ToLower().Contains(e.NewTextValue.ToLower())
                     || match.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))))
                    {
                        // The new group copies only the LeagueId, SrLeagueId and LeagueName header
                        // values. Its matches are then filtered one by one with the same test as
                        // the Where.
                        NewMyArrayGroupedX filteredLeague = new NewMyArrayGroupedX();
                        filteredLeague.LeagueId = league.LeagueId;
                        filteredLeague.SrLeagueId = league.SrLeagueId;
                        filteredLeague.LeagueName = league.LeagueName;
                        foreach (var match in league)
                        {
                            if (match.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || match.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))
                            {
                                filteredLeague.Add(match);
                            }
                        }
                        filteredGroups.Add(filteredLeague);
                    }
                    dailyBList.ItemsSource = filteredGroups;
                }
                // Same filter as the "BAS" branch, but it reads BDailySummaries and fills
                // dailyFList.
                if (state == "SOC")
                {
                    var filteredGroups = new ObservableCollection<NewMyArrayGroupedX>();
                    foreach (var league in BDailySummaries.Where(x => x.Any(match => match.HomeName.ToLower().Contains(e.NewTextValue.ToLower())
                    || match.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))))
                    {
                        NewMyArrayGroupedX filteredLeague = new NewMyArrayGroupedX();
                        filteredLeague.LeagueId = league.LeagueId;
                        filteredLeague.SrLeagueId = league.SrLeagueId;
                        filteredLeague.LeagueName = league.LeagueName;
                        foreach (var match in league)
                        {
                            if (match.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || match.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))
                            {
                                filteredLeague.Add(match);
                            }
                        }
                        filteredGroups.Add(filteredLeague);
                    }
                    dailyFList.ItemsSource = filteredGroups;
                }
            }
            if (state == "BAS")
            {
                dailyBList.EndRefresh();
            }
            if (state == "SOC") { dailyFList.EndRefresh(); }
        }
        /// <summary>
        /// The page is closed with PopModalAsync, so this handler expects the page to have been
        /// shown modally.
        /// </summary>
        private async void liveClose_Clicked(object sender, EventArgs e)
        {
             await Navigation.PopModalAsync();
        }
        /// <summary>
        /// Opens the detail view for a tapped match row, whose BindingContext must be a
        /// NewMatchmodeldetailGroupedX. The sixth argument is "YES" only when both IddaaCode and
        /// IsIddaaLive are non-empty. Example: IddaaCode "123" with IsIddaaLive "" gives "NO".
        /// State "BAS" opens NewBasketballCouruselView with "BASKETBALL"; any other state opens
        /// NewCouruselViewTest with IddaaTypeC. The last argument is false here, while
        /// TapGestureRecognizer_Tapped_4 passes true.
        /// </summary>
        private async void tappedDailyA_Tapped(object sender, EventArgs e)
        {
            var item = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            // A null IddaaCode does not equal "", so it takes this branch, not the else.
            if (item.IddaaCode != "")
            {
                if (item.IsIddaaLive != "")
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "YES", false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "YES", false));
                    }
                    
                }
                else
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "NO", false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                    }
                }
            }
            else
            {
                if (state == "BAS")
                {
                    await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "NO", false));
                }
                else
                {
                    await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", false));
                }
            }
        }
        private void dtLive_DateSelected(object sender, DateChangedEventArgs e)
        {
        }
        /// <summary>
        /// Switches to the "SOC" tab: it shows flayout, hides blayout, swaps the icon and the two
        /// tab colours, and sets `state` so later handlers use dailyFList and BDailySummaries.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            
            blayout.IsVisible = false;
            flayout.IsVisible = true;
             setSoccerIcon();
            FutbolLive.BackgroundColor = Xamarin.Forms.Color.FromHex("#353b48");
            BasketballLive.BackgroundColor = Xamarin.Forms.Color.FromHex("#000000");
            state = "SOC";
            // With matches, the list shows and the ad and no-match panels hide. With an empty
            // collection, the list hides and FAds, its first child and fcenterbanner are each set
            // to height 250, with the banner placed at "LiveMatchListCenter". FAds.Children[0]
            // needs FAds to have at least one child.
            if (BDailySummaries.Count > 0)
            {
                stcLiveNoFMatch.IsVisible = false; FAds.IsVisible = false;
                dailyFList.IsVisible = true;
            }
            else
            {
                FAds.HeightRequest = 250;
                FAds.Children[0].HeightRequest = 250;
                fcenterbanner.AdPlace = "LiveMatchListCenter";
                fcenterbanner.HeightRequest = 250;
                FAds.IsVisible = true;
                stcLiveNoFMatch.IsVisible = true;
                dailyFList.IsVisible = false;
            }

        }

        /// <summary>
        /// Mirror of the "SOC" tab switch that selects blayout, dailyBList and BBDailySummaries.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
           flayout.IsVisible = false;
            blayout.IsVisible = true;
             setBasketballIcon();
            FutbolLive.BackgroundColor = Xamarin.Forms.Color.FromHex("#000000");
            BasketballLive.BackgroundColor = Xamarin.Forms.Color.FromHex("#353b48");
            state = "BAS";
            // When there are matches, this branch leaves BAds visibility as it was, unlike the
            // "SOC" branch, which hides FAds.
            if (BBDailySummaries.Count > 0)
            {
                stcLiveNoBMatch.IsVisible = false;
                dailyBList.IsVisible = true;
            }
            else
            {
                BAds.HeightRequest = 250;
                BAds.Children[0].HeightRequest = 250;
                BAds.IsVisible = true;
                bcenterbanner.HeightRequest = 250;
                bcenterbanner.AdPlace= "LiveMatchListCenter";
                stcLiveNoBMatch.IsVisible = true;
                dailyBList.IsVisible = false;
            }
            
        }

        /// <summary>
        /// Opens an external web page in the device browser through Device.OpenUri.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.livescores.example/socialmedia.html"));
        }

        /// <summary>
        /// Toggles a match's favourite status for the current state. It updates the server, the
        /// favourites group at index 0, NotificationHelper and `favorites.Value.MyFavorites`.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            // The outer catch swallows any exception, and the finally sets timerstate to "ON" on
            // every exit path.
            try
            {
                if (state == "SOC")
                {
                    // The sender must be a Grid. If it is not, `as` gives null, the BindingContext
                    // read throws, and the outer catch ends the handler.
                    var grid = sender as Grid;
                    var item = (NewMatchmodeldetailGroupedX)grid.BindingContext;
                    // The flag and star icon flip before any network call, so the icon changes at
                    // once. A later exception is swallowed and does not flip them back.
                    item.IsFav = !item.IsFav;
                    item.FavImage = item.IsFav ? "starfilled.png" : "star.png";
                    if (item.IsFav)
                    {
                        try
                        {
                            // The server record uses the EventId without its "sr:sport_event:"
                            // prefix, so "sr:sport_event:123" becomes "123". It carries the device
                            // id as UUID and has Goal, Red and VAR on.
                            NotificationModel notification = new NotificationModel()
                            {
                                date = DateTime.Now,
                                EventId = item.EventId.Replace("sr:sport_event:", ""),
                                Goal = true,
                                Platform = Device.RuntimePlatform,
                                Red = true,
                                UpdateDate = DateTime.Now,
                                UUID = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id
                                ,
                                VAR = true
                            };
                            var uri = "https://api.livescores.example/api/Favorites/New";
                            var client = new HttpClient();
                            var content = new StringContent(JsonConvert.SerializeObject(notification), Encoding.UTF8, "application/json");
                            // The response body is read and discarded. HttpClient.PostAsync does
                            // not throw on an error status, so only a thrown exception, such as a
                            // network failure, skips the local updates that follow inside this
                            // try.
                            await (await client.PostAsync(uri, content)).Content.ReadAsStringAsync();
                            // Index 0 counts as the favourites group only when its LeagueName
                            // equals the FAVORILERIM resource; otherwise a new group with LeagueId
                            // "favicon.png" is inserted on top. If the collection is empty,
                            // indexing [0] throws and the catch skips the rest.
                            if (BDailySummaries[0].LeagueName != jalraren.Resources.AppResources.FAVORILERIM)
                            {
                                NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX();
                                favoritesGroup.LeagueId = "favicon.png";
                                favoritesGroup.LeagueName = jalraren.Resources.AppResources.FAVORILERIM;
                                BDailySummaries.Insert(0, favoritesGroup);
                            }
                            BDailySummaries[0].Add(item);
                            // The favourites group is put in EventId order.
                            var sortedFavorites = BDailySummaries[0].OrderBy(x => x.EventId).ToList();
                            // Moves each match in place to its sorted index. Example: with ids 30
                            // and 10 plus the newly added 20, the group is [30,10,20]; i=0 moves
                            // 10 to the front giving [10,30,20], and i=1 moves 20 giving
                            // [10,20,30]. The string sort is character by character, so "100"
                            // comes before "20".
                            for (int i = 0; i < sortedFavorites.Count; i++) { BDailySummaries[0].Move(BDailySummaries[0].IndexOf(sortedFavorites[i]), i); }
                            // Both NotificationHelper and MyFavorites get the stripped id, and the
                            // unfavourite path looks entries up by that same stripped id.
                            await NotificationHelper.AddAsync(item.EventId.Replace("sr:sport_event:", ""), favorites);
                            favorites.Value.MyFavorites.Add(notification);
                        }
                        catch (Exception)
                        {
                        }

                    }
                    else
                    {
                        try
                        {
                            // Acts only when the match is in the favourites group at index 0.
                            // Otherwise the toggle changes nothing but the item's own flag and
                            // icon.
                            NewMatchmodeldetailGroupedX favoriteItem = BDailySummaries[0].FirstOrDefault(x => x.EventId == item.EventId);
                            if (favoriteItem != null)
                            {
                                var clearClient = new HttpClient();
                                // The clear request path uses the device id and the stripped event
                                // id. Its response is not used.
                                var clearResponse = await clearClient.GetStringAsync("https://api.livescores.example/api/Favorites/Clear/" + Plugin.DeviceInfo.CrossDeviceInfo.Current.Id + "/" + item.EventId.Replace("sr:sport_event:", ""));
                                BDailySummaries[0].Remove(favoriteItem);
                                await NotificationHelper.RemoveAsync(favoriteItem.EventId.Replace("sr:sport_event:",""), favorites);
                                favorites.Value.MyFavorites.Remove(favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == favoriteItem.EventId.Replace("sr:sport_event:", "")));
                                // An emptied favourites group is removed, so index 0 holds an
                                // ordinary league again.
                                if (BDailySummaries[0].Count == 0)
                                {
                                    BDailySummaries.RemoveAt(0);
                                }

                                // With the match gone from favourites, the first group holding its
                                // EventId is its league group, and that entry's flag and star are
                                // reset. If no group holds it, the first FirstOrDefault returns
                                // null, the second call throws, and the catch absorbs it.
                                var leagueMatch = BDailySummaries.FirstOrDefault(x => x.Any(match => match.EventId == item.EventId))
                                    .FirstOrDefault(match => match.EventId == item.EventId);
                                leagueMatch.IsFav = false;
                                leagueMatch.FavImage = "star.png";
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                    // Reassigning the full collection also replaces any search-filtered source
                    // shown in the list.
                    dailyFList.ItemsSource = BDailySummaries;
                    timerstate = "ON";

                }
                // In the "BAS" branch the notification sets every flag to false except Goal.
                if (state == "BAS")
                {
                    var grid = sender as Grid;
                    var item = (NewMatchmodeldetailGroupedX)grid.BindingContext;
                    item.IsFav = !item.IsFav;
                    item.FavImage = item.IsFav ? "starfilled.png" : "star.png";
                    if (item.IsFav)
                    {
                        try
                        {
                            NotificationModel notification = new NotificationModel()
                            {
                                AwayOver = false,
                                date = DateTime.Now,
                                EightCorner = false,
                                EventId = item.EventId.Replace("sr:sport_event:", ""),
                                FiveCorner = false,
                                Goal = true,
                                GoalY = false,
                                HomeOver = false,
                                HTOver = false,
                                OneOver = false,
                                Over = false,
                                Platform = Device.RuntimePlatform,
                                Red = false,
                                UpdateDate = DateTime.Now,
                                UUID = Plugin.DeviceInfo.CrossDeviceInfo.Current.Id
                                ,
                                VAR = false
                            };
                            var uri = "https://api.livescores.example/api/Favorites/New";
                            var client = new HttpClient();
                            var content = new StringContent(JsonConvert.SerializeObject(notification), Encoding.UTF8, "application/json");
                            await (await client.PostAsync(uri, content)).Content.ReadAsStringAsync();

                            await NotificationHelper.AddAsync(item.EventId.Replace("sr:sport_event:", ""), favorites);
                            favorites.Value.MyFavorites.Add(notification);
                        }
                        catch (Exception x)
                        {

                        }
                        // Unlike the "SOC" branch, the favourites group is updated outside the
                        // try. The match is therefore added and sorted even when the POST or
                        // NotificationHelper throws.
                        if (BBDailySummaries[0].LeagueName != jalraren.Resources.AppResources.FAVORILERIM)
                        {
                            NewMyArrayGroupedX favoritesGroup = new NewMyArrayGroupedX();

                            favoritesGroup.LeagueId = "favicon.png";
                            favoritesGroup.LeagueName = jalraren.Resources.AppResources.FAVORILERIM;
                            BBDailySummaries.Insert(0, favoritesGroup);
                        }
                        BBDailySummaries[0].Add(item);
                        // Same in-place EventId ordering as the "SOC" branch.
                        var sortedFavorites = BBDailySummaries[0].OrderBy(x => x.EventId).ToList();
                        for (int i = 0; i < sortedFavorites.Count; i++) { BBDailySummaries[0].Move(BBDailySummaries[0].IndexOf(sortedFavorites[i]), i); }

                    }
                    else
                    {
                        try
                        {
                            NewMatchmodeldetailGroupedX favoriteItem = BBDailySummaries[0].FirstOrDefault(x => x.EventId == item.EventId);
                            if (favoriteItem != null)
                            {
                                var clearClient = new HttpClient();
                                var clearResponse = await clearClient.GetStringAsync("https://api.livescores.example/api/Favorites/Clear/" + Plugin.DeviceInfo.CrossDeviceInfo.Current.Id + "/" + item.EventId.Replace("sr:sport_event:", ""));
                                // Same removal order as the "SOC" branch: the local group first,
                                // then NotificationHelper, then MyFavorites, and finally the empty
                                // group is dropped.
                                BBDailySummaries[0].Remove(favoriteItem);
                                await NotificationHelper.RemoveAsync(favoriteItem.EventId.Replace("sr:sport_event:", ""), favorites);
                                favorites.Value.MyFavorites.Remove(favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == favoriteItem.EventId.Replace("sr:sport_event:", "")));
                                if (BBDailySummaries[0].Count == 0)
                                {
                                    BBDailySummaries.RemoveAt(0);
                                }
                                // Resets the match's own league entry. A missing entry throws here
                                // and is caught below.
                                var leagueMatch = BBDailySummaries.FirstOrDefault(x => x.Any(match => match.EventId == item.EventId)).FirstOrDefault(match => match.EventId == item.EventId);
                                leagueMatch.IsFav = false;
                                leagueMatch.FavImage = "star.png";
                            }
                        }
                        catch (Exception x)
                        {

                        }
                    }
                    dailyBList.ItemsSource = BBDailySummaries;
                }

            }
            catch (Exception x)
            {


            }
            finally
            {
                // Runs after the "SOC" branch has already set timerstate, and covers the "BAS"
                // branch and every failure path as well.
                timerstate = "ON";
            }
        }

        /// <summary>
        /// Routes exactly like tappedDailyA_Tapped, including the "YES"/"NO" choice, but passes
        /// true as the last argument.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            var item = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
            if (item.IddaaCode != "")
            {
                if (item.IsIddaaLive != "")
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "YES", true));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "YES", true));
                    }

                }
                else
                {
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "NO", true));
                    }
                    else
                    {
                        await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", true));
                    }
                }
            }
            else
            {
                if (state == "BAS")
                {
                    await Navigation.PushAsync(new NewBasketballCouruselView(item.EventId, "live", item.Statistics, item.IddaaCode, "BASKETBALL", "NO", true));
                }
                else
                {
                    await Navigation.PushAsync(new NewCouruselViewTest(item.EventId, "live", item.Statistics, item.IddaaCode, IddaaTypeC, "NO", true));
                }
            }
        }

        /// <summary>
        /// Opens the league page for a tapped league header whose BindingContext is a
        /// NewMyArrayGroupedX. Any failure, including a null sender or context, is swallowed and
        /// nothing opens.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            try
            {
                var leagueGroup = ((BindableObject)(sender as Grid)).BindingContext as NewMyArrayGroupedX;
				// SrLeagueId is split on ':' and the third piece becomes the numeric id, so
				// "a:b:17" gives 17. Fewer than three pieces or a non-numeric third piece throws,
				// and the catch stops the navigation.
				string[] srLeagueId = leagueGroup.SrLeagueId.Split(':');
				// LeagueFlag is taken from the group's LeagueId, and Id is fixed at 1.
				MainLeague league = new MainLeague() { LeagueFlag = leagueGroup.LeagueId, Id = 1, LeagueName = leagueGroup.LeagueName, LeagueId = Convert.ToInt32(srLeagueId[2]) };

                  if (state == "SOC")
                    {
                  // Only the id 58428 opens Euro2020LeftPage, which gets just the id. Every other
                  // id opens LeaguesPage with the id, flag, name and false.
                  if (league.LeagueId.ToString() != "58428")
                    {
                        await Navigation.PushAsync(new LeaguesPage(league.LeagueId.ToString(),league.LeagueFlag,league.LeagueName, false));
                    }
                    else
                    {
                        await Navigation.PushAsync(new Euro2020LeftPage(league.LeagueId.ToString()));

                    }
                   
                   }
                    // State "BAS" opens NewBasketballLeagues with the same arguments. Because the
                    // two states are tested separately, any other state opens nothing.
                    if (state == "BAS")
                    {
                        await Navigation.PushAsync(new NewBasketballLeagues(league.LeagueId.ToString(),league.LeagueFlag,league.LeagueName, false));

                    }
            }
            catch (Exception)
            {


            }
        }
    }
}
