/*
 * Fetches live soccer, live basketball and daily soccer summaries from a web API for the page,
 * deserializes them with Json.NET, converts them into grouped observable collections, and shows
 * them when the page is on the matching tab. All three methods share one path: build a request URL
 * from the UI language, download, convert with the current `favorites`, then merge every favourite
 * match into the first group of `FavoriteMatches`. Entries there are matched by EventId, so
 * existing ones are replaced in place and new ones are appended. The live methods fall back to the
 * NoMatch view only when their own tab is the one on screen.
 */
using jalraren.Models;
using jalraren.Models.GroupedMatchesModel;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        /// <summary>
        /// Loads live soccer matches into LiveSoccerMatches and refreshes soccer favourites. The UI
        /// list is touched only when the page shows DailySummaries with the soccer live view
        /// selected, so the method can run in the background for other tabs.
        /// </summary>
        private async Task GetSoccerLiveMatches()
        {
            try
            {
                HttpClient client = new HttpClient();
                // Keeps only the language part of the culture name, e.g. "tr-TR" gives "tr" and
                // "pt-BR" gives "pt"; a name without a hyphen is used whole.
                string langCode = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var uri = new Uri($"https://api.scoreboard.example/api/SoccerV2/LivesummariesV2/{langCode}");
                // GetStringAsync throws on a non-success HTTP status or a network failure, which
                // lands in the catch below and shows the empty state.
                string contentLive = await client.GetStringAsync(uri);

                // A body that deserializes to null takes the else branch and shows NoMatch; it
                // does not reach the catch.
                NewRootGrouped LiveMatchesModel = JsonConvert.DeserializeObject<NewRootGrouped>(contentLive);
                if (LiveMatchesModel != null)
                {
                    // Every match in every group is stamped "live" before conversion, so the value
                    // is already set when toNewMyArrayGroupedXList builds the grouped items.
                    foreach (var liveMatch in LiveMatchesModel.Value.LiveMatches)
                    {
                        foreach (var match in liveMatch.LiveMatches)
                        {
                            match.EventStatus = "live";
                        }
                    }

                    // The conversion takes `favorites`, and the IsFav flags read by the merge
                    // below come from this list.
                    LiveSoccerMatches = new ObservableCollection<NewMyArrayGroupedX>(LiveMatchesModel.toNewMyArrayGroupedXList(favorites));

                    // The new collection always replaces the field, but it is bound to the list
                    // only when this tab and live view are the ones on screen.
                    if (State == TabState.DailySummaries && liveState == LiveState.Soccer)
                    {
                        SetListSource(LiveSoccerMatches);
                    }

                    // Collects favourites from every group in list order, so a group holding three
                    // favourites contributes three entries.
                    ObservableCollection<NewMatchmodeldetailGroupedX> favoriteMatchModels = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                    foreach (var favGroupedMatch in LiveSoccerMatches.Where(x => x.Any(xr => xr.IsFav)))
                    {
                        foreach (var favMatch in favGroupedMatch)
                        {
                            if (favMatch.IsFav)
                            {
                                favoriteMatchModels.Add(favMatch);
                            }
                        }
                    }
                    // Merges into FavoriteMatches[0], which must already exist; an empty
                    // FavoriteMatches throws here and is handled by the catch. Favourites that no
                    // longer appear in this response are never removed by this loop.
                    foreach (var item in favoriteMatchModels)
                    {
                        // Matching is by EventId only. If FavoriteMatches[0] holds EventId 10 at
                        // index 2, an incoming favourite with EventId 10 replaces index 2, and one
                        // with EventId 11 is appended at the end.
                        if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                        {
                            // FirstOrDefault picks the first entry with this EventId, so when
                            // duplicates exist only the earliest one is replaced.
                            int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
                            // GameType is also written to the source item, so the entry in
                            // LiveSoccerMatches changes along with the copy.
                            item.GameType = "S";
                            // Stores a new object instead of the list's own item, so later edits
                            // to the grouped list item do not reach the favourites entry. Only the
                            // listed properties are copied, and Itembgcolor is not among them.
                            FavoriteMatches[0][index] = new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };
                        }
                        else
                        {
                            // Same tagging and copy as the replace branch above, but the copy goes
                            // to the end of the favourites group.
                            item.GameType = "S";
                            FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });
                        }
                    }
                }
                else
                {
                    // With no data, the list is hidden and the NoMatch view is shown, but only if
                    // the user is looking at this view.
                    if (State == TabState.DailySummaries && liveState == LiveState.Soccer)
                    {
                        matchList.IsVisible = false;
                        NoMatch.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any failure from the download, parsing or merge is swallowed here. The visible
                // result is the same empty state as a null response, and only when this view is
                // active.
                if (State == TabState.DailySummaries && liveState == LiveState.Soccer)
                {
                    matchList.IsVisible = false;
                    NoMatch.IsVisible = true;
                }
            }

        }
        /// <summary>
        /// Basketball counterpart of GetSoccerLiveMatches. The response uses a different model
        /// (RootGrouped), which is converted to the soccer-style grouped shape before the same
        /// favourite merge runs. Unlike the soccer method, it also rebinds the favourites list when
        /// the Fav tab is active.
        /// </summary>
        private async Task GetBasketLiveMatches()
        {
            try
            {
                // A new HttpClient is created on each call, as in the other two methods.
                HttpClient client = new HttpClient();
                string langCode = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var uri = new Uri($"https://api.scoreboard.example/api/NBasketball/LiveSummaries{langCode}");
                string content = await client.GetStringAsync(uri);

                // RootGrouped uses myArray, matchmodeldetails and a lowercase status field, unlike
                // NewRootGrouped in the soccer methods.
                RootGrouped LiveMatchesModel = JsonConvert.DeserializeObject<RootGrouped>(content);
                if (LiveMatchesModel != null)
                {
                    foreach (var liveMatch in LiveMatchesModel.Value.myArray)
                    {
                        foreach (var match in liveMatch.matchmodeldetails)
                        {
                            // Marked "live" on the raw model so the value survives the
                            // toNewGrouped conversion below.
                            match.status = "live";
                        }
                    }
                    // Two-step conversion: toNewGrouped maps to the NewRootGrouped shape, then
                    // toNewMyArrayGroupedXList applies `favorites` exactly as in the soccer path.
                    LiveBasketMatches = new ObservableCollection<NewMyArrayGroupedX>(LiveMatchesModel.toNewGrouped().toNewMyArrayGroupedXList(favorites));

                    if (State == TabState.DailySummaries && liveState == LiveState.Basket)
                    {
                        SetListSource(LiveBasketMatches);
                    }

                    ObservableCollection<NewMatchmodeldetailGroupedX> favoriteMatchModels = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                    // Same flattening as the soccer method: favourites are gathered group by
                    // group, in list order.
                    foreach (var favGroupedMatch in LiveBasketMatches.Where(x => x.Any(xr => xr.IsFav)))
                    {
                        foreach (var favMatch in favGroupedMatch)
                        {
                            if (favMatch.IsFav)
                            {
                                favoriteMatchModels.Add(favMatch);
                            }
                        }
                    }
                    foreach (var item in favoriteMatchModels)
                    {
                        if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                        {
                            int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
                            // "B" is the GameType written in the basketball path and "S" in the
                            // soccer paths, so each favourites entry records which method last
                            // merged it.
                            item.GameType = "B";
                            // The copy sets the same property list as the live soccer merge;
                            // Itembgcolor is not copied.
                            FavoriteMatches[0][index] = new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };
                        }
                        else
                        {
                            item.GameType = "B";
                            FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });
                        }
                    }
                    // Rebinds the favourites list after the merge so the Fav tab shows added or
                    // replaced entries. The binding is the FavoriteMatches collection itself.
                    if (State == TabState.Fav)
                    {
                        SetListSource(FavoriteMatches);
                    }
                }
                else
                {
                    // Shows NoMatch only when the basketball live view is on screen; other tabs
                    // keep whatever they were showing.
                    if (State == TabState.DailySummaries && liveState == LiveState.Basket)
                    {
                        matchList.IsVisible = false;
                        NoMatch.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {

                // Errors are swallowed after switching to the empty state, again only for the
                // active basketball live view.
                if (State == TabState.DailySummaries && liveState == LiveState.Basket)
                {
                    matchList.IsVisible = false;
                    NoMatch.IsVisible = true;
                }
            }

        }

        /// <summary>
        /// Downloads the soccer daily summary for `date`, rebuilds SDailySummaries and merges
        /// favourites into FavoriteMatches[0]. Nothing here binds the list or changes visibility,
        /// so callers must show the result. Every exception is swallowed, and a null response does
        /// nothing.
        /// </summary>
        public async Task SoccerDailySummaries(string date, bool forFav = false)
        {
            try
            {
                HttpClient client = new HttpClient();
                string langCode = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // `date` is inserted into the query string as given, so its format must be the one
                // the API accepts.
                var uri = new Uri($"https://api.scoreboard.example/api/SoccerV2/DailySummariesV2/{langCode}?date={date}");
                string content = await client.GetStringAsync(uri);

                NewRootGrouped dailySummaryModels = JsonConvert.DeserializeObject<NewRootGrouped>(content);
                if (dailySummaryModels != null)
                {
                    // Both values of forFav run the same steps: clear, rebuild and merge
                    // favourites tagged "S".
                    if (forFav == false)
                    {
                        // Clear empties the previous collection instance, so anything still bound
                        // to it shows no rows. The field is then pointed at a fresh collection.
                        SDailySummaries.Clear();
                        // Replacing the field does not rebind a list that is already showing; the
                        // caller has to pass the new collection on.
                        SDailySummaries = new ObservableCollection<NewMyArrayGroupedX>(dailySummaryModels.toNewMyArrayGroupedXList(favorites));

                        ObservableCollection<NewMatchmodeldetailGroupedX> favoriteMatchModels = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                        // Flattens favourites from all groups into one list before merging,
                        // keeping group order.
                        foreach (var favGroupedMatch in SDailySummaries.Where(x => x.Any(xr => xr.IsFav)))
                        {
                            foreach (var favMatch in favGroupedMatch)
                            {
                                if (favMatch.IsFav)
                                {
                                    favoriteMatchModels.Add(favMatch);
                                }
                            }
                        }
                        // EventId match rules are the same as in the live methods: the first
                        // matching entry is replaced, and unmatched ones are appended. Nothing is
                        // removed, so favourites from earlier dates stay in the group.
                        foreach (var item in favoriteMatchModels)
                        {
                            if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                            {
                                int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
                                item.GameType = "S";
                                // This copy includes Itembgcolor, which the live-match copies do
                                // not set.
                                FavoriteMatches[0][index] = new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };
                            }
                            else
                            {
                                item.GameType = "S";
                                // Appended entries go after all existing ones, so a newly seen
                                // favourite appears at the end of the favourites group.
                                FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });

                            }
                        }
                    }
                    else
                    {

                        // The forFav path repeats the clear and rebuild, so calling it also
                        // replaces SDailySummaries, not only the favourites.
                        SDailySummaries.Clear();
                        SDailySummaries = new ObservableCollection<NewMyArrayGroupedX>(dailySummaryModels.toNewMyArrayGroupedXList(favorites));

                        ObservableCollection<NewMatchmodeldetailGroupedX> favoriteMatchModels = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                        foreach (var favGroupedMatch in SDailySummaries.Where(x => x.Any(xr => xr.IsFav)))
                        {
                            foreach (var favMatch in favGroupedMatch)
                            {
                                if (favMatch.IsFav)
                                {
                                    favoriteMatchModels.Add(favMatch);
                                }
                            }
                        }
                        // Same merge into FavoriteMatches[0]; an empty FavoriteMatches throws
                        // here, and the empty catch ends the call silently.
                        foreach (var item in favoriteMatchModels)
                        {
                            if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                            {
                                int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
                                item.GameType = "S";
                                // Replaces the favourite with a detached copy tagged "S",
                                // including Itembgcolor, as in the forFav == false branch.
                                FavoriteMatches[0][index] = new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };
                            }
                            else
                            {
                                item.GameType = "S";
                                // Appends a detached copy for favourites not yet in the group,
                                // identical to the other branch.
                                FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }


    }
}
