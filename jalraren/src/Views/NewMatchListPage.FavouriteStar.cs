/*
 * Handles a tap on a match row's star: it flips the row's favourite flag, then either registers or
 * clears that favourite with a remote service and the notification helper, and mirrors the change
 * into the page's grouped match collections. In each collection, the group at index 0 counts as
 * the favourites group only when its LeagueName equals AppResources.FAVORILERIM. That group is
 * inserted when a favourite is added and dropped once it becomes empty. Which collections change
 * depends on State and liveState, and matchList.ItemsSource is reassigned to the collection of the
 * current tab. If the add or remove path throws, the row's flag and star image are put back; any
 * other exception is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using jalraren.Models;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.Resources;
using jalraren.ViewModels;
using FFImageLoading.Forms;
using Lottie.Forms;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static jalraren.Views.NewMatchListPage;

namespace jalraren.Views
{
	public partial class NewMatchListPage : ContentPage
	{
        /// <summary>
        /// Because this handler is async void, nothing awaits it, so the outer try/catch is what
        /// keeps an exception from escaping to the UI. Each path touches several shared collections
        /// in sequence, so a throw partway through leaves the earlier changes in place.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            try
            {
                // The sender's BindingContext must be the row model. Any other type throws
                // InvalidCastException into the outer catch before the flag is touched, so nothing
                // changes.
                var tappedMatch = (NewMatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
                // The flag flips before any network call, so the star responds at once. The new
                // value picks the branch: true means add a favourite, false means remove one.
                tappedMatch.IsFav = !tappedMatch.IsFav;
                // Flag and image are kept as a pair. Every later path sets "starfilled.png"
                // together with IsFav true, and "star.png" together with false.
                if (tappedMatch.IsFav) { tappedMatch.FavImage = "starfilled.png"; } else { tappedMatch.FavImage = "star.png"; }
                if (tappedMatch.IsFav)
                {
                    try
                    {
                        // EventId is sent without the "sr:sport_event:" prefix, so
                        // "sr:sport_event:123" becomes "123". Goal, Red and VAR are all set true,
                        // and UUID is the device id.
                        var notification = new NotificationModel()
                        {
                            date = DateTime.Now,
                            EventId = tappedMatch.EventId.Replace("sr:sport_event:", ""),
                            Goal = true,
                            Platform = Device.RuntimePlatform,
                            Red = true,
                            UpdateDate = DateTime.Now,
                            UUID = CrossDeviceInfo.Current.Id,
                            VAR = true
                        };
                        // A failure here or in the two awaits below jumps to the inner catch,
                        // which turns the star back off, and none of the list updates run.
                        HttpClient httpClient = new HttpClient();
                        string postUrl = "https://api.matchfeed.example/api/Favorites/New";
                        // The notification model is sent as a UTF-8 JSON body.
                        var postContent = new StringContent(JsonConvert.SerializeObject(notification), Encoding.UTF8, "application/json");
                        var Response = await httpClient.PostAsync(postUrl, postContent);
                        
                        // Awaiting the body read means a failure while reading also lands in the
                        // inner catch.
                        var Result = await Response.Content.ReadAsStringAsync();

                        // Receives the same stripped id as the posted model, along with the shared
                        // favorites holder.
                        await jalraren.Helper.NotificationHelper.AddAsync(tappedMatch.EventId.Replace("sr:sport_event:", ""), favorites);

                        // The local list stores the posted model with its stripped EventId, which
                        // is the form the removal path later searches for.
                        favorites.Value.MyFavorites.Add(notification);

                        // The favourites tab gets a new object whose property values are copied
                        // from tappedMatch, including IsFav true and the filled star just set.
                        // Later changes to tappedMatch's own properties do not reach this copy,
                        // which is why removal looks it up by EventId.
                        FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX()
                        {
                            HomeId = tappedMatch.HomeId, AdPlace = tappedMatch.AdPlace, LeagueId = tappedMatch.LeagueId,AwayId= tappedMatch.AwayId,
                            EventId = tappedMatch.EventId, HomeName = tappedMatch.HomeName, AwayName = tappedMatch.AwayName, HomeHalfTimeScore = tappedMatch.HomeHalfTimeScore,
                            AwayHalfTimeScore = tappedMatch.AwayHalfTimeScore, HomeFTScore = tappedMatch.HomeFTScore, AwayFTScore = tappedMatch.AwayFTScore, HomeRedCardImage = tappedMatch.HomeRedCardImage,
                            AwayRedCardImage = tappedMatch.AwayRedCardImage, HomeRedCard = tappedMatch.HomeRedCard, AwayRedCard = tappedMatch.AwayRedCard, EventStatus = tappedMatch.EventStatus,
                            Minute = tappedMatch.Minute, Statistics = tappedMatch.Statistics, IddaaCode = tappedMatch.IddaaCode, IsIddaaLive = tappedMatch.IsIddaaLive, Time = tappedMatch.Time,Itembgcolor = tappedMatch.Itembgcolor,
                            HomeFontAttr = tappedMatch.HomeFontAttr, AwayFontAttr = tappedMatch.AwayFontAttr, EventColor = tappedMatch.EventColor, FavImage = tappedMatch.FavImage, IsFav = tappedMatch.IsFav,FavImageVisible = tappedMatch.FavImageVisible,
                            GameType = tappedMatch.GameType, AdVisible = tappedMatch.AdVisible
                        });


                        // Each branch updates the collection shown in the current tab first and
                        // then mirrors into the related collection. The tabs that show all matches
                        // also mirror into the live collections when the match is live.
                        if (State == TabState.Soccer)
                        {
                            // If AllSoccerMatches is empty, indexing [0] throws and the inner
                            // catch reverts the star. Otherwise a favourites group is created when
                            // index 0 is an ordinary league group.
                            if (AllSoccerMatches[0].LeagueName != AppResources.FAVORILERIM)
                            {
                                // LeagueId carries the header icon's file name for this group, not
                                // a league id.
                                NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                {
                                    LeagueId = "favicon.png",
                                    LeagueName = AppResources.FAVORILERIM
                                };
                                // Inserting at 0 shifts every league group down by one, so index 0
                                // is now the favourites group.
                                AllSoccerMatches.Insert(0, g);
                            }
                            // tappedMatch itself is added, so the league row and the favourites
                            // row are the same object and share their star state.
                            AllSoccerMatches[0].Add(tappedMatch);

                            // The EventIds are taken in ascending order and each one is moved to
                            // the end, which leaves the group sorted by EventId. For example,
                            // [c,a,b] becomes [c,b,a], then [c,a,b], then [a,b,c]. ToList
                            // snapshots the order first so that the moves do not disturb the
                            // enumeration.
                            foreach (var sorted in AllSoccerMatches[0].OrderBy(x => x.EventId).ToList()) { AllSoccerMatches[0].Move(AllSoccerMatches[0].IndexOf(sorted), AllSoccerMatches[0].Count - 1); }

                            // Reassigning ItemsSource points the list at the collection that now
                            // includes the favourites group.
                            matchList.ItemsSource = AllSoccerMatches;
                            // A live match also appears in the live collection, so that collection
                            // gets its own favourites group.
                            if (tappedMatch.EventStatus == "live")
                            {
                                if (LiveSoccerMatches[0].LeagueName != AppResources.FAVORILERIM)
                                {
                                    NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                    {
                                        LeagueId = "favicon.png",
                                        LeagueName = AppResources.FAVORILERIM
                                    };
                                    LiveSoccerMatches.Insert(0, g);
                                }
                                // Finds the same match in the ordinary live groups, which may hold
                                // a different object from tappedMatch, and fills its star so both
                                // views agree.
                                var liveRow = LiveSoccerMatches.Where(x => x.LeagueName != AppResources.FAVORILERIM).SelectMany(x => x).FirstOrDefault(x => x.EventId == tappedMatch.EventId);
                                if (liveRow != null) { liveRow.IsFav = true; liveRow.FavImage = "starfilled.png"; }
                                // The duplicate check keeps a match that is already listed from
                                // being added twice to the live favourites group.
                                if (!LiveSoccerMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    LiveSoccerMatches[0].Add(tappedMatch);

                                    foreach (var sorted in LiveSoccerMatches[0].OrderBy(x => x.EventId).ToList()) { LiveSoccerMatches[0].Move(LiveSoccerMatches[0].IndexOf(sorted), LiveSoccerMatches[0].Count - 1); }
                                }
                            }
                        }
                        else if (State == TabState.Basket)
                        {
                            // Basketball mirrors the soccer branch, using the basketball
                            // collections.
                            if (AllBasketMatches[0].LeagueName != AppResources.FAVORILERIM)
                            {
                                NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                {
                                    LeagueId = "favicon.png",
                                    LeagueName = AppResources.FAVORILERIM
                                };
                                AllBasketMatches.Insert(0, g);
                            }
                            // The same object is shared with its league row, as in the soccer
                            // branch.
                            AllBasketMatches[0].Add(tappedMatch);

                            // Sorts the group by EventId using the same move-to-end pass as in the
                            // soccer branch.
                            foreach (var sorted in AllBasketMatches[0].OrderBy(x => x.EventId).ToList()) { AllBasketMatches[0].Move(AllBasketMatches[0].IndexOf(sorted), AllBasketMatches[0].Count - 1); }

                            matchList.ItemsSource = AllBasketMatches;

                            // A live basketball match is mirrored into the live basketball
                            // collection.
                            if (tappedMatch.EventStatus == "live")
                            {
                                if (LiveBasketMatches[0].LeagueName != AppResources.FAVORILERIM)
                                {
                                    NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                    {
                                        LeagueId = "favicon.png",
                                        LeagueName = AppResources.FAVORILERIM
                                    };
                                    LiveBasketMatches.Insert(0, g);
                                }
                                // Fills the star on the matching row in the ordinary live
                                // basketball groups.
                                var liveRow = LiveBasketMatches.Where(x => x.LeagueName != AppResources.FAVORILERIM).SelectMany(x => x).FirstOrDefault(x => x.EventId == tappedMatch.EventId);
                                if (liveRow != null) { liveRow.IsFav = true; liveRow.FavImage = "starfilled.png"; }
                                // The duplicate check keeps the live basketball favourites group
                                // free of repeats.
                                if (!LiveBasketMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    LiveBasketMatches[0].Add(tappedMatch);

                                    foreach (var sorted in LiveBasketMatches[0].OrderBy(x => x.EventId).ToList()) { LiveBasketMatches[0].Move(LiveBasketMatches[0].IndexOf(sorted), LiveBasketMatches[0].Count - 1); }
                                }
                            }
                        }
                        else if (State == TabState.All && liveState == LiveState.Soccer)
                        {
                            // In this tab the list shows live soccer, so the match goes into the
                            // live favourites group without a duplicate check. The all-matches
                            // collection is updated afterwards.
                            if (LiveSoccerMatches[0].LeagueName != AppResources.FAVORILERIM)
                            {
                                NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                {
                                    LeagueId = "favicon.png",
                                    LeagueName = AppResources.FAVORILERIM
                                };
                                LiveSoccerMatches.Insert(0, g);
                            }
                            // The match is added with no check for an existing entry, unlike the
                            // mirrored additions below.
                            LiveSoccerMatches[0].Add(tappedMatch);

                            foreach (var sorted in LiveSoccerMatches[0].OrderBy(x => x.EventId).ToList()) { LiveSoccerMatches[0].Move(LiveSoccerMatches[0].IndexOf(sorted), LiveSoccerMatches[0].Count - 1); }

                            // The list is bound to the live soccer collection while this tab is
                            // showing.
                            matchList.ItemsSource = LiveSoccerMatches;
                            // The mirror into AllSoccerMatches happens only when some group there
                            // already holds this EventId. Otherwise that collection is left
                            // unchanged.
                            if (AllSoccerMatches.Any(x => x.Any(xr => xr.EventId == tappedMatch.EventId)))
                            {
                                // The row is taken from the first group that contains the id. If
                                // the favourites group already holds it, that row is the one
                                // marked.
                                var matchItem = AllSoccerMatches.FirstOrDefault(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault(x => x.EventId == tappedMatch.EventId);
                                matchItem.IsFav = true;
                                matchItem.FavImage = "starfilled.png";
                                if (AllSoccerMatches[0].LeagueName != AppResources.FAVORILERIM)
                                {
                                    NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                    {
                                        LeagueId = "favicon.png",
                                        LeagueName = AppResources.FAVORILERIM
                                    };
                                    AllSoccerMatches.Insert(0, g);
                                }
                                // The duplicate check matters here because the match may already
                                // sit in the favourites group from an earlier visit to the soccer
                                // tab.
                                if (!AllSoccerMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    AllSoccerMatches[0].Add(tappedMatch);

                                    foreach (var sorted in AllSoccerMatches[0].OrderBy(x => x.EventId).ToList()) { AllSoccerMatches[0].Move(AllSoccerMatches[0].IndexOf(sorted), AllSoccerMatches[0].Count - 1); }
                                }
                            }
                        }
                        else if (State == TabState.All && liveState == LiveState.Basket)
                        {
                            // Live basketball in this tab mirrors the live soccer branch.
                            if (LiveBasketMatches[0].LeagueName != AppResources.FAVORILERIM)
                            {
                                NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                {
                                    LeagueId = "favicon.png",
                                    LeagueName = AppResources.FAVORILERIM
                                };
                                LiveBasketMatches.Insert(0, g);
                            }
                            LiveBasketMatches[0].Add(tappedMatch);

                            foreach (var sorted in LiveBasketMatches[0].OrderBy(x => x.EventId).ToList()) { LiveBasketMatches[0].Move(LiveBasketMatches[0].IndexOf(sorted), LiveBasketMatches[0].Count - 1); }

                            matchList.ItemsSource = LiveBasketMatches;
                            // AllBasketMatches is updated only when it already contains this
                            // EventId.
                            if (AllBasketMatches.Any(x => x.Any(xr => xr.EventId == tappedMatch.EventId)))
                            {
                                // Marks the first matching row found in any basketball group as
                                // starred.
                                var matchItem = AllBasketMatches.FirstOrDefault(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault(x => x.EventId == tappedMatch.EventId);
                                matchItem.IsFav = true;
                                matchItem.FavImage = "starfilled.png";
                                if (AllBasketMatches[0].LeagueName != AppResources.FAVORILERIM)
                                {
                                    NewMyArrayGroupedX g = new NewMyArrayGroupedX()
                                    {
                                        LeagueId = "favicon.png",
                                        LeagueName = AppResources.FAVORILERIM
                                    };
                                    AllBasketMatches.Insert(0, g);
                                }
                                // The duplicate check prevents a second copy in the all-matches
                                // basketball favourites group.
                                if (!AllBasketMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    AllBasketMatches[0].Add(tappedMatch);

                                    foreach (var sorted in AllBasketMatches[0].OrderBy(x => x.EventId).ToList()) { AllBasketMatches[0].Move(AllBasketMatches[0].IndexOf(sorted), AllBasketMatches[0].Count - 1); }
                                }
                            }
                        }

                        else if (State == TabState.Fav)
                        {
                            // The favourites tab only rebinds. The new copy was already added to
                            // FavoriteMatches[0] above, and no other collection is changed on this
                            // path.
                            matchList.ItemsSource = FavoriteMatches;
                        }
                        return;

                    }
                    catch (Exception ex)
                    {
                        // Reverts the optimistic flip so the row matches its state before the tap.
                        tappedMatch.IsFav = false;
                        tappedMatch.FavImage = "star.png";
                        return;
                    }
                }
                else
                {
                    try
                    {
                        HttpClient httpClient = new HttpClient();
                        // Removal sends the device id and the stripped event id as path segments
                        // of a GET request. A failure here leaves the star filled again through
                        // the catch below.
                        string favUrl = "https://api.matchfeed.example/api/Favorites/Clear/" + CrossDeviceInfo.Current.Id + "/" + tappedMatch.EventId.Replace("sr:sport_event:", "");
                        await httpClient.GetStringAsync(favUrl);

                       // Receives the stripped id, matching the form passed to AddAsync when the
                       // favourite was added.
                       await jalraren.Helper.NotificationHelper.RemoveAsync(tappedMatch.EventId.Replace("sr:sport_event:", ""), favorites);

                        // Matching uses the stripped id because that is the form stored in
                        // MyFavorites when the favourite was added.
                        favorites.Value.MyFavorites.Remove(favorites.Value.MyFavorites.FirstOrDefault(x => x.EventId == tappedMatch.EventId.Replace("sr:sport_event:", "")));


                        // The favourites-tab copy is matched by its full EventId, since it was
                        // copied with the prefix intact.
                        FavoriteMatches[0].Remove(FavoriteMatches[0].FirstOrDefault(x => x.EventId == tappedMatch.EventId));
                        if (State == TabState.Soccer)
                        {
                            // Assumes index 0 of AllSoccerMatches is the favourites group while
                            // the soccer tab is showing. The tapped row is removed from it by
                            // EventId.
                            AllSoccerMatches[0].Remove(AllSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                            // An empty favourites group is dropped, so the first league group
                            // moves back to index 0.
                            if (AllSoccerMatches[0].Count == 0) { AllSoccerMatches.RemoveAt(0); }
                            // The match must still exist in some league group. If none holds it,
                            // the null group makes this chain throw, and the catch restores the
                            // filled star.
                            var matchItemAll = AllSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                            matchItemAll.IsFav = false;
                            matchItemAll.FavImage = "star.png";
                            // The list is rebound to the all-matches collection after the
                            // favourites group changes.
                            matchList.ItemsSource = AllSoccerMatches;

                            // A live match is also removed from the live favourites group, and its
                            // live row is unstarred.
                            if (tappedMatch.EventStatus == "live")
                            {
                                LiveSoccerMatches[0].Remove(LiveSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                // The empty live favourites group is removed, just as in the
                                // all-matches collection.
                                if (LiveSoccerMatches[0].Count == 0) { LiveSoccerMatches.RemoveAt(0); }

                                // Unstars the ordinary live row that stays in its league group.
                                var matchItemlive = LiveSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                matchItemlive.IsFav = false;
                                matchItemlive.FavImage = "star.png";
                            }
                        }
                        else if (State == TabState.Basket)
                        {
                            // Basketball removal mirrors the soccer branch, using the basketball
                            // collections.
                            AllBasketMatches[0].Remove(AllBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                            // Drops the basketball favourites group once it has no rows left.
                            if (AllBasketMatches[0].Count == 0) { AllBasketMatches.RemoveAt(0); }
                            // Unstars the remaining league row, which must exist as in the soccer
                            // case.
                            var matchItemAll = AllBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                matchItemAll.IsFav = false;
                                matchItemAll.FavImage = "star.png";
                            matchList.ItemsSource = AllBasketMatches;
                              
                            // A live basketball match is also cleared from the live basketball
                            // collection.
                            if (tappedMatch.EventStatus == "live")
                            {
                                LiveBasketMatches[0].Remove(LiveBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                // Drops the live basketball favourites group once it is empty.
                                if (LiveBasketMatches[0].Count == 0) { LiveBasketMatches.RemoveAt(0); }
                                // Unstars the league row in the live basketball collection.
                                var matchItemlive = LiveBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                matchItemlive.IsFav = false;
                                matchItemlive.FavImage = "star.png";
                            }
                        }
                        else if (State == TabState.All && liveState == LiveState.Soccer)
                        {
                            // In the live soccer view, index 0 is assumed to be the favourites
                            // group, and the row is removed from it.
                            LiveSoccerMatches[0].Remove(LiveSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                            // Drops the live favourites group once it is empty.
                            if (LiveSoccerMatches[0].Count == 0) { LiveSoccerMatches.RemoveAt(0);  }
                            // Unstars the remaining live league row. The chain throws if no live
                            // group holds the id.
                            var matchItem = LiveSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                            matchItem.IsFav = false;
                            matchItem.FavImage = "star.png";
                            // The list is rebound to the live soccer collection while this tab is
                            // showing.
                            matchList.ItemsSource = LiveSoccerMatches;
                            // The all-matches collection is touched only when its index 0 is a
                            // favourites group, so an ordinary league group at 0 is never removed
                            // by mistake.
                            if (AllSoccerMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                // Changes are made only if the favourites group actually holds
                                // this match.
                                if (AllSoccerMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    AllSoccerMatches[0].Remove(AllSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // The favourites group is dropped once it is empty.
                                    if (AllSoccerMatches[0].Count == 0) { AllSoccerMatches.RemoveAt(0); }
                                    // Unstars the league row of the same match in the all-matches
                                    // collection.
                                    var item2 = AllSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }
                        }
                        else if (State == TabState.All && liveState == LiveState.Basket)
                        {
                            // Live basketball removal mirrors the live soccer branch.
                            LiveBasketMatches[0].Remove(LiveBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                            // Drops the live basketball favourites group once it is empty.
                            if (LiveBasketMatches[0].Count == 0) { LiveBasketMatches.RemoveAt(0);  }
                            // Unstars the remaining live basketball league row.
                            var matchItem = LiveBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                            matchItem.IsFav = false;
                            matchItem.FavImage = "star.png";
                            matchList.ItemsSource = LiveBasketMatches;
                            // AllBasketMatches is changed only when index 0 is its favourites
                            // group.
                            if (AllBasketMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                if (AllBasketMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    // Removes the match from the all-matches basketball favourites
                                    // group.
                                    AllBasketMatches[0].Remove(AllBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // Drops that group once it is empty.
                                    if (AllBasketMatches[0].Count == 0) { AllBasketMatches.RemoveAt(0);  }
                                    // Unstars the match's league row in the all-matches basketball
                                    // collection.
                                    var item2 = AllBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }
                        }
                        else if (State == TabState.Fav)
                        {
                            // In the favourites tab the sport is not known, so each of the four
                            // collections below is checked. Each is changed only when it has a
                            // favourites group that holds this EventId.
                            matchList.ItemsSource = FavoriteMatches;

                            // Checks the all-matches soccer collection.
                            if (AllSoccerMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                if (AllSoccerMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    AllSoccerMatches[0].Remove(AllSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // The emptied group is removed before the league rows are
                                    // searched, so the search skips it.
                                    if (AllSoccerMatches[0].Count == 0) { AllSoccerMatches.RemoveAt(0);  }
                                    // Unstars the soccer league row of the match.
                                    var item2 = AllSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }
                            // Checks the all-matches basketball collection.
                            if (AllBasketMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                if (AllBasketMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    AllBasketMatches[0].Remove(AllBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // Drops the basketball favourites group once it is empty.
                                    if (AllBasketMatches[0].Count == 0) { AllBasketMatches.RemoveAt(0);  }
                                    // Unstars the basketball league row of the match.
                                    var item2 = AllBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }
                            // Checks the live soccer collection.
                            if (LiveSoccerMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                if (LiveSoccerMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    LiveSoccerMatches[0].Remove(LiveSoccerMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // Drops the live soccer favourites group once it is empty.
                                    if (LiveSoccerMatches[0].Count == 0) { LiveSoccerMatches.RemoveAt(0);  }
                                    // Unstars the live soccer league row of the match.
                                    var item2 = LiveSoccerMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }
                            // Checks the live basketball collection.
                            if (LiveBasketMatches[0].LeagueName == AppResources.FAVORILERIM)
                            {
                                if (LiveBasketMatches[0].Any(x => x.EventId == tappedMatch.EventId))
                                {
                                    LiveBasketMatches[0].Remove(LiveBasketMatches[0].Where(x => x.EventId == tappedMatch.EventId).FirstOrDefault());
                                    // Drops the live basketball favourites group once it is empty.
                                    if (LiveBasketMatches[0].Count == 0) { LiveBasketMatches.RemoveAt(0);  }
                                    // Unstars the live basketball league row of the match.
                                    var item2 = LiveBasketMatches.Where(x => x.Any(xr => xr.EventId == tappedMatch.EventId)).FirstOrDefault().Where(xd => xd.EventId == tappedMatch.EventId).FirstOrDefault();
                                    item2.IsFav = false;
                                    item2.FavImage = "star.png";
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Restores the filled star and the favourite flag on the tapped row.
                        // Changes already made to the collections before the throw stay in place.
                        tappedMatch.IsFav = true;
                        tappedMatch.FavImage = "starfilled.png";
                    }
                }

            }
            catch (Exception er)
            {

            }
        }
    }
}
