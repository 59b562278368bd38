/*
 * Loads football matches for a date over HTTP and keeps them current through SignalR hub pushes,
 * feeding the page's football, favourites and live lists. GetAllSoccerMatches either rebuilds
 * AllSoccerMatches or patches rows already in it, then copies rows flagged IsFav into
 * FavoriteMatches[0]. GetFavorites fills the favorites field, which both the fetch and the push
 * handlers pass to toNewMyArrayGroupedXList, so whatever that field holds when groups are built
 * shapes them. GetSoccerMatches and GetBasketMatches subscribe to the "pushLiveSummaries" hub
 * event, and StopLiveMatches stops both connections. Network and parsing failures are swallowed;
 * the fetch shows the empty-state view instead while the football tab is active.
 */
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        /// <summary>
        /// Loads one date's football events; date goes into the query string as given, and clear
        /// forces a full rebuild instead of an in-place patch.
        /// </summary>
        private async Task GetAllSoccerMatches(string date, bool clear = false)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // The language part of the current UI culture picks the feed language: "tr-TR"
                // splits to "tr", and a culture name with no dash, such as "en", is used whole. A
                // new HttpClient is created on each call.
                var response = await httpClient.GetStringAsync("https://api.matchcenter.example/api/SoccerV2/AllEvents/" + CultureInfo.CurrentUICulture.Name.Split('-')[0] + "?date=" + date);

                // A body of "null" deserializes to null, which leads to the empty-state branch
                // below rather than an exception.
                var allEvents = JsonConvert.DeserializeObject<NewRootGrouped>(response);

                if (allEvents != null)
                {
                    // Full rebuild on request or when nothing is loaded yet. Clear empties the old
                    // collection instance first, so anything still bound to it shows no rows; the
                    // new instance is bound later through SetListSource.
                    if (clear || AllSoccerMatches.Count == 0)
                    {
                        AllSoccerMatches.Clear();
                        AllSoccerMatches = new ObservableCollection<NewMyArrayGroupedX>(allEvents.toNewMyArrayGroupedXList(favorites));
                    }
                    else
                    {
                        // Patch path: only events already present in AllSoccerMatches are updated.
                        // Events in the response that are not loaded yet are ignored, and loaded
                        // rows missing from the response keep their old values, so new matches
                        // only appear after a rebuild.
                        foreach (var item in allEvents.Value.LiveMatches)
                        {
                            foreach (var subItem in item.LiveMatches)
                            {
                                // Only the first group holding this EventId is patched; a row with
                                // the same id in a later group is left as it was.
                                var foundGroup = AllSoccerMatches.FirstOrDefault((NewMyArrayGroupedX x) => x.Any((NewMatchmodeldetailGroupedX xr) => xr.EventId == subItem.EventId));
                                if (foundGroup != null && foundGroup.Count > 0)
                                {
                                    // ToList takes a snapshot of the matching rows, so the
                                    // collection is not enumerated while the queued updates below
                                    // change it.
                                    foreach (var newItem in foundGroup.Where((NewMatchmodeldetailGroupedX xr) => xr.EventId == subItem.EventId).ToList<NewMatchmodeldetailGroupedX>())
                                    {
                                        // The postponed text is the default, so a status matching
                                        // none of the checks below shows as postponed with empty
                                        // scores and the "v" marker.
                                        var StateResult = AppResources.ERT_ERTELENDİ;

                                        var homeScore = "";
                                        var awayScore = "";
                                        var centerSplit = "v";
                                        if (subItem.EventStatus == "postponed")
                                        {
                                            StateResult = AppResources.ERT_ERTELENDİ;
                                            homeScore = "";
                                            awayScore = "";
                                            centerSplit = "v";
                                        }
                                        if (subItem.EventStatus == "not_started")
                                        {
                                            StateResult = subItem.Time;
                                            homeScore = "";
                                            awayScore = "";
                                            centerSplit = "v";
                                        }
                                        // Live rows show the feed's Time text as is, and the
                                        // "live" marker replaces the usual separator.
                                        if (subItem.EventStatus == "live")
                                        {
                                            StateResult = subItem.Time;
                                            homeScore = subItem.HomeFTScore;
                                            awayScore = subItem.AwayFTScore;
                                            centerSplit = "live";
                                        }
                                        // "closed" and "ended" are handled identically:
                                        // final-result label, full-time scores and "-" between
                                        // them.
                                        if (subItem.EventStatus == "closed")
                                        {
                                            StateResult = AppResources.MS_MAC_SONUCU;
                                            homeScore = subItem.HomeFTScore;
                                            awayScore = subItem.AwayFTScore;
                                            centerSplit = "-";
                                        }
                                        if (subItem.EventStatus == "ended")
                                        {
                                            StateResult = AppResources.MS_MAC_SONUCU;
                                            homeScore = subItem.HomeFTScore;
                                            awayScore = subItem.AwayFTScore;
                                            centerSplit = "-";
                                        }
                                        if (subItem.EventStatus == "canceled")
                                        {
                                            StateResult = AppResources.IPT_IPTAL_EDILDI;
                                            homeScore = "";
                                            awayScore = "";
                                            centerSplit = "v";
                                        }

                                        // Row properties are bound to the UI, so the writes are
                                        // posted to the main thread. Each loop pass declares its
                                        // own locals, so every queued update keeps its own status
                                        // text and scores.
                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            newItem.HomeName = subItem.HomeName;
                                            newItem.AwayName = subItem.AwayName;
                                            newItem.HomeFTScore = homeScore;
                                            newItem.AwayFTScore = awayScore;
                                            newItem.EventId = subItem.EventId;
                                            newItem.IddaaCode = subItem.IddaaCode;
                                            newItem.IsIddaaLive = subItem.IsIddaaLive;
                                            newItem.Time = StateResult;
                                            newItem.HomeId = subItem.HomeId;
                                            newItem.AwayId = subItem.AwayId;
                                            // From here on, the row's EventStatus holds the
                                            // display marker ("v", "live" or "-"), not the feed's
                                            // status string.
                                            newItem.EventStatus = centerSplit;
                                            newItem.HomeFontAttr = "FontMontserratMedium";
                                            newItem.AwayFontAttr = "FontMontserratMedium";
                                            // Red text marks live matches; every other status is
                                            // drawn black.
                                            newItem.EventColor = subItem.EventStatus == "live" ? "#ff0000" : "#000000";
                                            newItem.HomeRedCard = subItem.HomeRedCard;
                                            newItem.AwayRedCard = subItem.AwayRedCard;
                                            // The favourite star is offered only for matches that
                                            // have not started.
                                            newItem.FavImageVisible = subItem.EventStatus == "not_started";
                                            newItem.AdVisible = false;

                                            // For finished matches the winner's name is bolded.
                                            // Example: scores "2" and "1" give a bold home name
                                            // and a medium away name; "1" and "1" leave both
                                            // medium.
                                            if (subItem.EventStatus == "ended" || subItem.EventStatus == "closed")
                                            {
                                                if (!String.IsNullOrWhiteSpace(newItem.HomeFTScore) && !String.IsNullOrWhiteSpace(newItem.AwayFTScore))
                                                {
                                                    var HomeFTScore = Convert.ToInt32(newItem.HomeFTScore);
                                                    var AwayFTScore = Convert.ToInt32(newItem.AwayFTScore);

                                                    if (HomeFTScore == AwayFTScore)
                                                    {
                                                        newItem.HomeFontAttr = newItem.AwayFontAttr = "FontMontserratMedium";
                                                    }
                                                    else
                                                    {
                                                        newItem.HomeFontAttr = HomeFTScore > AwayFTScore ? "FontMontserratBold" : "FontMontserratMedium";
                                                        newItem.AwayFontAttr = AwayFTScore > HomeFTScore ? "FontMontserratBold" : "FontMontserratMedium";
                                                    }
                                                }
                                            }
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // Every row flagged IsFav, across all groups, is collected to refresh the
                    // favourites tab.
                    var newFavs = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                    // The football list is rebound only while the football tab is shown; on other
                    // tabs the data changes without touching the screen.
                    if (State == TabState.Soccer)
                    {
                        SetListSource(AllSoccerMatches);
                    }

                    foreach (var item in AllSoccerMatches.Where((x) => x.Any((xr) => xr.IsFav == true)))
                    {
                        foreach (var subItem in item)
                        {
                            if (subItem.IsFav == true)
                            {
                                newFavs.Add(subItem);
                            }
                        }  
                    }

                    foreach(var item in newFavs)
                    {
                        // Favourites live in FavoriteMatches[0]. An entry with the same EventId is
                        // replaced, otherwise one is appended; favourites no longer flagged are
                        // not removed here.
                        if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                        {
                            // IndexOf finds the first entry with this EventId, the same one
                            // FirstOrDefault returned.
                            int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));

                            // GameType is set on the source row too, before it is copied.
                            item.GameType = "S";
                            // A new object is stored, so later in-place patches to the
                            // AllSoccerMatches row do not reach this favourite entry until the
                            // next call copies it again.
                            FavoriteMatches[0][index] = new NewMatchmodeldetailGroupedX
                            {
                                HomeId = item.HomeId,
                                AdPlace = item.AdPlace,
                                LeagueId = item.LeagueId,
                                AwayId = item.AwayId,
                                EventId = item.EventId,
                                HomeName = item.HomeName,
                                AwayName = item.AwayName,
                                HomeHalfTimeScore = item.HomeHalfTimeScore,
                                AwayHalfTimeScore = item.AwayHalfTimeScore,
                                HomeFTScore = item.HomeFTScore,
                                AwayFTScore = item.AwayFTScore,
                                HomeRedCardImage = item.HomeRedCardImage,
                                AwayRedCardImage = item.AwayRedCardImage,
                                HomeRedCard = item.HomeRedCard,
                                AwayRedCard = item.AwayRedCard,
                                EventStatus = item.EventStatus,
                                Minute = item.Minute,
                                Statistics = item.Statistics,
                                IddaaCode = item.IddaaCode,
                                IsIddaaLive = item.IsIddaaLive,
                                Time = item.Time,
                                HomeFontAttr = item.HomeFontAttr,
                                AwayFontAttr = item.AwayFontAttr,
                                EventColor = item.EventColor,
                                FavImage = item.FavImage,
                                IsFav = item.IsFav,
                                FavImageVisible = item.FavImageVisible,
                                GameType = item.GameType,
                                AdVisible = item.AdVisible
                            };

                        } else
                        {
                            // New favourites go to the end of FavoriteMatches[0], tagged "S" like
                            // replaced ones.
                            item.GameType = "S";
                            FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX
                            {
                                HomeId = item.HomeId,
                                AdPlace = item.AdPlace,
                                LeagueId = item.LeagueId,
                                AwayId = item.AwayId,
                                EventId = item.EventId,
                                HomeName = item.HomeName,
                                AwayName = item.AwayName,
                                HomeHalfTimeScore = item.HomeHalfTimeScore,
                                AwayHalfTimeScore = item.AwayHalfTimeScore,
                                HomeFTScore = item.HomeFTScore,
                                AwayFTScore = item.AwayFTScore,
                                HomeRedCardImage = item.HomeRedCardImage,
                                AwayRedCardImage = item.AwayRedCardImage,
                                HomeRedCard = item.HomeRedCard,
                                AwayRedCard = item.AwayRedCard,
                                EventStatus = item.EventStatus,
                                Minute = item.Minute,
                                Statistics = item.Statistics,
                                IddaaCode = item.IddaaCode,
                                IsIddaaLive = item.IsIddaaLive,
                                Time = item.Time,
                                HomeFontAttr = item.HomeFontAttr,
                                AwayFontAttr = item.AwayFontAttr,
                                EventColor = item.EventColor,
                                FavImage = item.FavImage,
                                IsFav = item.IsFav,
                                FavImageVisible = item.FavImageVisible,
                                GameType = item.GameType,
                                AdVisible = item.AdVisible
                            });
                        }
                    }
                }

                else if (State == TabState.Soccer)
                {
                    // No usable data while the football tab is shown: hide the list and show the
                    // no-match view.
                    matchList.IsVisible = false;
                    NoMatch.IsVisible = true;
                }
            }
            catch (Exception)
            {
                // Any failure, whether network or JSON, is handled the same way on the football
                // tab; on other tabs it is ignored and AllSoccerMatches keeps its previous
                // contents.
                if (State == TabState.Soccer)
                {
                    matchList.IsVisible = false;
                    NoMatch.IsVisible = true;
                }
            }
        }

        private async Task GetFavorites()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // Favourites are looked up by this device's id from CrossDeviceInfo.
                var response = await httpClient.GetStringAsync("https://api.matchcenter.example/api/Favorites/" + CrossDeviceInfo.Current.Id);
                // On failure the catch below leaves favorites as it was; a "null" body sets it to
                // null.
                favorites = JsonConvert.DeserializeObject<FavoritesRoot>(response);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Opens the soccer hub once and reuses it while it stays connected (the live view starts
        /// it and StopLiveMatches stops it). Each push replaces today's soccer list, updates
        /// favourites and rebuilds the live-only groups, on the main thread.
        /// </summary>
        private async void GetSoccerMatches()
        {
            try
            {
                // An existing connection is reused only in the Connected state; any other state,
                // including one still connecting, leads to a new HubConnection replacing the
                // reference.
                if (SoccerSocket == null || SoccerSocket.State != ConnectionState.Connected)
                {
                    SoccerSocket = new HubConnection("https://api.matchcenter.example/signalr/hubs");
                    // The hub proxy is created before Start, as the SignalR client requires
                    // proxies to exist before the connection starts.
                    var proxy = SoccerSocket.CreateHubProxy("LiveSummaries");
                    await SoccerSocket.Start();

                    // The push handler is registered only if Start left the connection Connected;
                    // otherwise nothing is subscribed and the next call tries again because the
                    // state is not Connected.
                    if (SoccerSocket.State == ConnectionState.Connected)
                    {
                        // Hub callbacks arrive off the UI thread, so each push is handled on the
                        // main thread.
                        proxy.On<string>("pushLiveSummaries", response => Device.BeginInvokeOnMainThread(() =>
                        {
                            var liveSummaries = JsonConvert.DeserializeObject<NewRootGrouped>(response);
                            // A push always rebuilds from scratch; unlike the fetch above, it does
                            // not patch rows in place. It carries today's matches, so it replaces
                            // the football list only while that list shows today.
                            var pushed = new ObservableCollection<NewMyArrayGroupedX>(liveSummaries.toNewMyArrayGroupedXList(favorites));
                            if (dateSoccerState == DateState.Now)
                            {
                                AllSoccerMatches = pushed;
                            }
                            // Favourites come from the pushed data whether or not it replaced
                            // AllSoccerMatches.
                            var newFavs = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                            
                            foreach (var item in pushed.Where((x) => x.Any((xr) => xr.IsFav == true)))
                            {
                                foreach (var subItem in item)
                                {
                                    if (subItem.IsFav == true)
                                    {
                                        newFavs.Add(subItem);
                                    }
                                }
                            }

                            foreach (var item in newFavs)
                            {
                                // Unlike the fetch, the pushed row object itself is stored rather
                                // than a copy, and GameType is set only when appending a new
                                // entry.
                                if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                                {
                                    int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
                                    FavoriteMatches[0][index] = item;
                                }
                                else
                                {
                                    item.GameType = "S";
                                    FavoriteMatches[0].Add(item);
                                }
                            }

                            // LiveSoccerMatches is emptied in place, so views bound to it keep the
                            // same collection and see it refilled.
                            LiveSoccerMatches.Clear();

                            // Each league group with at least one live row becomes a new group
                            // with the same league fields and only its live rows. Example: a
                            // league with three matches, one of them live, yields a group of one;
                            // leagues with no live match are left out.
                            foreach (var item in pushed.Where((x) => x.Any((xr) => xr.EventStatus == "live")))
                            {
                                var liveGroup = new NewMyArrayGroupedX
                                {
                                    LeagueId = item.LeagueId,
                                    SrLeagueId = item.SrLeagueId,
                                    LeagueName = item.LeagueName,
                                };

                                foreach(var secondItem in item)
                                {
                                    if(secondItem.EventStatus == "live")
                                    {
                                        liveGroup.Add(secondItem);
                                    }
                                }

                                LiveSoccerMatches.Add(liveGroup);
                            }

                            // On the football tab the list is bound directly to AllSoccerMatches,
                            // not through SetListSource.
                            if (State == TabState.Soccer && dateSoccerState == DateState.Today)
                            {
                                matchList.ItemsSource = AllSoccerMatches;
                                popupLoadingView.IsVisible = false;
                            }
                            else if (State == TabState.Fav)
                            {
                                // Favourites are shown ordered by status rank: ended 0, live 1,
                                // postponed 2, canceled 3, not_started 4. IndexOf gives -1 for any
                                // other value, so such entries sort first, and OrderBy keeps the
                                // existing order among equal ranks.
                                List<string> statusOrder = new List<string>()
                                {
                                    "ended",
                                    "live",
                                    "postponed",
                                    "canceled",
                                    "not_started"
                                };
                                // ToList binds a snapshot, so later changes to FavoriteMatches[0]
                                // appear only when the next push rebinds it.
                                matchList.ItemsSource = FavoriteMatches[0].OrderBy(x => statusOrder.IndexOf(x.EventStatus)).ToList();
                            }
                            // Live Mi Diğer Mi 
                            else if (State == TabState.Live && liveState == LiveState.SoccerLive)
                            {
                                // Through SetListSource, so the search text still applies.
                                SetListSource(LiveSoccerMatches);
                            }
                        }));
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Opens a fresh basketball hub connection on every call, without checking for an existing
        /// one. Pushes carry today's basketball matches in the basketball feed's shape (myArray);
        /// they only replace AllBasketMatches, while it shows today, and never touch the list on
        /// screen.
        /// </summary>
        private async void GetBasketMatches()
        {
            try
            {
                // The new connection replaces the BasketSocket reference; a previously started one
                // is not stopped here.
                BasketSocket = new HubConnection("https://api.matchcenter.example/signalr/hubs");
                // As with football, the proxy must exist before Start is called.
                var proxy = BasketSocket.CreateHubProxy("LiveSummaries");
                await BasketSocket.Start();

                if (BasketSocket.State == ConnectionState.Connected)
                {
                    proxy.On<string>("pushLiveSummaries", response => Device.BeginInvokeOnMainThread(() =>
                    {
                        // Basketball pushes use the basketball model; toNewGrouped converts them
                        // into the grouped football shape, so both sports share the same list
                        // builder and favourites handling.
                        var liveSummaries = JsonConvert.DeserializeObject<Models.GroupedMatchesModel.RootGrouped>(response);
                        // The whole collection is replaced on each push while the basketball date
                        // is today; on other dates pushes are parsed and discarded.
                        if (dateBasketState == DateState.Now)
                            AllBasketMatches = new ObservableCollection<NewMyArrayGroupedX>(liveSummaries.toNewGrouped().toNewMyArrayGroupedXList(favorites));
                    }));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Stops both hub connections when the live view closes.
        /// </summary>
        private void StopLiveMatches()
        {
            // Either socket is still null if its Get method never ran, and ?. skips it. The
            // stopped connections stay referenced, so GetSoccerMatches later sees a non-Connected
            // state and opens a new one.
            SoccerSocket?.Stop();
            BasketSocket?.Stop();
        }
    }
}
