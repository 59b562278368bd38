/*
 * Switches the match list page between its soccer, basketball, live and favourites tabs, filters
 * the visible list by team name, reloads a tab for a picked day, and merges basketball favourites
 * from a daily summaries endpoint into a shared list. Each tab handler acts only when the tab
 * actually changes. It restarts the view model, restyles the four tab buttons, clears the search
 * text, and then, on the main thread, hands that tab's collection to SetListSource.
 * FavoriteMatches[0] is the shared favourites group: BasketDailySummaries adds or replaces its
 * entries by EventId, and the favourites tab re-sorts and recolours it after awaiting the daily
 * loads.
 */
using jalraren.Models;
using static jalraren.Models.NewGroupedMatchModel;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        /// <summary>
        /// Downloads the basketball summaries for one day, rebuilds BDailySummaries from them, and
        /// merges every match flagged IsFav into FavoriteMatches[0]. A match already there, found
        /// by EventId, is overwritten in place; a new one is appended. Both values of forFav run
        /// the same rebuild and merge. Any exception ends the method silently, and changes made
        /// before the failure stay.
        /// </summary>
        public async Task BasketDailySummaries(string date,bool forFav=false)
        {
            try
            {
                var httpClient = new HttpClient();
                // Keeps only the language part of the UI culture name, so "en-US" gives "en", and
                // a name without a hyphen is used whole.
                var lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];

                // The date goes into the query string as given; the caller in this document
                // formats it as yyyy-MM-dd.
                var content = await httpClient.GetStringAsync("https://api.matchdata.example/api/DailyV2/MBDailySummaries/" + lang + "?date=" + date);
                var summaries = JsonConvert.DeserializeObject<Models.GroupedMatchesModel.RootGrouped>(content);

                // A null deserialisation result, for example from a "null" body, leaves
                // BDailySummaries and the favourites unchanged.
                if (summaries != null)
                {
                    if (!forFav)
                    {
                        // The old collection is emptied before the field is pointed at a new one,
                        // so anything still bound to the old instance sees it empty.
                        BDailySummaries.Clear();
                        // The favorites argument goes into the conversion, and the IsFav flags
                        // read below come from the converted items.
                        BDailySummaries = new ObservableCollection<NewMyArrayGroupedX>(summaries.toNewGrouped().toNewMyArrayGroupedXList(favorites));

                        ObservableCollection<NewMatchmodeldetailGroupedX> matches = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                        // Only groups holding at least one favourite are scanned. Their favourite
                        // matches are gathered into a separate list first, so the loop below never
                        // touches the collection it reads from.
                        foreach (var x in BDailySummaries.Where(x => x.Any(xr => xr.IsFav)))
                        {
                            foreach (var item in x)
                            {
                                if (item.IsFav)
                                {
                                    matches.Add(item);
                                }
                            }
                        }

                        foreach (var item in matches)
                        {

                            // Indexing [0] needs FavoriteMatches to hold at least one group;
                            // otherwise the exception is swallowed by the catch below.
                            if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                            {
                                // The position of the first entry with the same EventId, so the
                                // update keeps that row where it was in the list.
                                var indexCount = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));


                                // GameType is set on the daily item itself, so both that row and
                                // the copy made next carry "B".
                                item.GameType = "B";
                                // Stores a fresh object with the same field values, not the daily
                                // item, so later changes to the favourites row (such as its
                                // Itembgcolor) don't reach the row in BDailySummaries.
                                FavoriteMatches[0][indexCount] = new NewMatchmodeldetailGroupedX() { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };

                            }
                            else
                            {

                                item.GameType = "B";
                                // An event not yet in the favourites is appended at the end;
                                // Favorite_Clicked sorts it afterwards.
                                FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX() { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });

                            }
                        }
                    }
                    else
                    {


                        var isTodaySelected = false;
                        BDailySummaries.Clear();
                        // Same rebuild as in the other branch.
                        BDailySummaries = new ObservableCollection<NewMyArrayGroupedX>(summaries.toNewGrouped().toNewMyArrayGroupedXList(favorites));

                        ObservableCollection<NewMatchmodeldetailGroupedX> matches = new ObservableCollection<NewMatchmodeldetailGroupedX>();
                        foreach (var x in BDailySummaries.Where(x => x.Any(xr => xr.IsFav)))
                        {
                            foreach (var item in x)
                            {
                                if (item.IsFav)
                                {
                                    matches.Add(item);
                                }
                            }
                        }

                        foreach (var item in matches)
                        {

                            // Same replace-or-append merge by EventId as above.
                            if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
                            {
                                var indexCount = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));


                                item.GameType = "B";
                                FavoriteMatches[0][indexCount] = new NewMatchmodeldetailGroupedX() { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible };

                            }
                            else
                            {

                                item.GameType = "B";
                                FavoriteMatches[0].Add(new NewMatchmodeldetailGroupedX() { HomeId = item.HomeId, AdPlace = item.AdPlace, LeagueId = item.LeagueId, AwayId = item.AwayId, EventId = item.EventId, HomeName = item.HomeName, AwayName = item.AwayName, HomeHalfTimeScore = item.HomeHalfTimeScore, AwayHalfTimeScore = item.AwayHalfTimeScore, HomeFTScore = item.HomeFTScore, AwayFTScore = item.AwayFTScore, HomeRedCardImage = item.HomeRedCardImage, AwayRedCardImage = item.AwayRedCardImage, HomeRedCard = item.HomeRedCard, AwayRedCard = item.AwayRedCard, EventStatus = item.EventStatus, Minute = item.Minute, Statistics = item.Statistics, IddaaCode = item.IddaaCode, IsIddaaLive = item.IsIddaaLive, Time = item.Time, Itembgcolor = item.Itembgcolor, HomeFontAttr = item.HomeFontAttr, AwayFontAttr = item.AwayFontAttr, EventColor = item.EventColor, FavImage = item.FavImage, IsFav = item.IsFav, FavImageVisible = item.FavImageVisible, GameType = item.GameType, AdVisible = item.AdVisible });
                            }
                        }


                    }

                }

            }
            catch (Exception)
            {

            }
        }
    
        /// <summary>
        /// Shows the current tab's full list when the search text is blank, otherwise a filtered
        /// copy grouped by league. For Live the choice between soccer and basketball follows
        /// liveState.
        /// </summary>
        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // BeginRefresh and EndRefresh bracket every path, so each exit reaches EndRefresh
            // once.
            matchList.BeginRefresh();
            // Whitespace-only text counts as empty and restores the full list.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                switch (State)
                {

                    case TabState.Soccer:
                        // An empty source shows the NoMatch view in place of the list.
                        if (AllSoccerMatches.Count == 0)
                        {

                            NoMatch.IsVisible = true;
                            matchList.IsVisible = false;
                        }
                        else
                        {
                            matchList.ItemsSource = AllSoccerMatches;
                            matchList.IsVisible = true;
                            NoMatch.IsVisible = false;
                        }
                        break;
                    case TabState.Basket:

                        if (AllBasketMatches.Count == 0)
                        {

                            NoMatch.IsVisible = true;
                            matchList.IsVisible = false;
                        }
                        else
                        {
                            matchList.ItemsSource = AllBasketMatches;
                            matchList.IsVisible = true;
                            NoMatch.IsVisible = false;
                        }
                        break;
                    case TabState.Live:
                        if (liveState == LiveState.Soccer)
                        {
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
                        else
                        {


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
                        break;
                    case TabState.Fav:
                        // Only the first favourites group is counted, while the list is bound to
                        // the whole FavoriteMatches collection.
                        if (FavoriteMatches[0].Count == 0)
                        {

                            NoMatch.IsVisible = true;
                            matchList.IsVisible = false;
                        }
                        else
                        {
                            matchList.ItemsSource = FavoriteMatches;
                            matchList.IsVisible = true;
                            NoMatch.IsVisible = false;
                        }
                        break;

                    default:
                        break;
                }

               
            }
            else
            {
                // Filters the tab's full source, so a shorter text widens the result again.
                var tabSource = State == TabState.Soccer ? AllSoccerMatches : State == TabState.Basket ? AllBasketMatches : State == TabState.Fav ? FavoriteMatches : liveState == LiveState.Soccer ? LiveSoccerMatches : LiveBasketMatches;

                var filteredGroups = new ObservableCollection<NewMyArrayGroupedX>();


                // Both sides are lowercased, so "gal" matches a home or away name of
                // "Galatasaray". Only groups with at least one matching match pass.
                foreach (var matchGroup in tabSource.Where(x => x.Any(xr => xr.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || xr.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))))
                {

                    // A new group copies the league id, SrLeagueId and name, but adds the same
                    // match objects, not copies.
                    var newMyArrayGroupedX = new NewMyArrayGroupedX();
                    newMyArrayGroupedX.LeagueId = matchGroup.LeagueId;
                    newMyArrayGroupedX.SrLeagueId = matchGroup.SrLeagueId;
                    newMyArrayGroupedX.LeagueName = matchGroup.LeagueName;
                    foreach (var team in matchGroup)
                    {
                        // The same test as the group filter, so every kept group ends up with at
                        // least one match.
                        if (team.HomeName.ToLower().Contains(e.NewTextValue.ToLower()) || team.AwayName.ToLower().Contains(e.NewTextValue.ToLower()))
                        {
                            newMyArrayGroupedX.Add(team);

                        }
                    }
                    // NoMatch is not touched here; if nothing matches, the list is just empty.
                    filteredGroups.Add(newMyArrayGroupedX);


                }
               
                matchList.ItemsSource = filteredGroups;
            }
            matchList.EndRefresh();
        }

        /// <summary>
        /// Opens a date picker only on the soccer and basketball tabs; other tabs ignore the
        /// button.
        /// </summary>
        private async void Date_Clicked(object sender, EventArgs e)
        {
            if(State == TabState.Soccer)
            {
                // The picker starts at the tab's current date and allows two years either side of
                // it.
                DatePickerPopup datePicker = new DatePickerPopup(new CalendarGlobalData { Parent = this, ShowBy = CalendarGlobalData.ViewType.YearView }, dateSoccerGlobal, dateSoccerGlobal.AddYears(-2), dateSoccerGlobal.AddYears(2));
                // A new popup is built on each tap, and the handler is attached to that popup
                // only.
                datePicker.DateSelected += SetDateFromModalPage;
                await PopupNavigation.Instance.PushAsync(datePicker, true);

            }else if (State == TabState.Basket)
            {
                DatePickerPopup datePicker = new DatePickerPopup(new CalendarGlobalData { Parent = this, ShowBy = CalendarGlobalData.ViewType.YearView }, dateBasketGlobal, dateBasketGlobal.AddYears(-2), dateBasketGlobal.AddYears(2));
                datePicker.DateSelected += SetDateFromModalPage;
                await PopupNavigation.Instance.PushAsync(datePicker, true);

            }
        }

        /// <summary>
        /// Applies a date picked in the popup to the active tab, updates the date label, and
        /// reloads that tab's matches.
        /// </summary>
        void SetDateFromModalPage(object sender, DateTime selectedDate)
        {

            // Runs before the date check, so it happens even when the same day is picked.
            viewModel.Start();
            if (State == TabState.Soccer)
            {
                // A reload happens only when the day differs from the current date. Picking the
                // same day is ignored.
                if (selectedDate.Date != dateSoccerGlobal.Date)
                {
                    dateSoccerGlobal = selectedDate;
                    tarih.Text = dateSoccerGlobal.ToString("dd.MM.yyyy");

                    // The Now state is chosen when the picked day falls on the device's current
                    // calendar day; any other day gives Other.
                    if (DateTime.Now.Day == dateSoccerGlobal.Day && DateTime.Now.Month == dateSoccerGlobal.Month && DateTime.Now.Year == dateSoccerGlobal.Year)
                        dateSoccerState = DateState.Now;

                    else
                        dateSoccerState = DateState.Other;

                    // The loader gets the ISO yyyy-MM-dd form, while the label uses dd.MM.yyyy.
                    GetAllSoccerMatches(dateSoccerGlobal.ToString("yyyy-MM-dd"), true);
                }

            }
            else if (State == TabState.Basket)
            {
                // Same rule for basketball: a reload happens only when the day changes.
                if (selectedDate.Date != dateBasketGlobal.Date)
                {
                    dateBasketGlobal = selectedDate;
                    tarih.Text = dateBasketGlobal.ToString("dd.MM.yyyy");

                    if (DateTime.Now.Day == dateBasketGlobal.Day && DateTime.Now.Month == dateBasketGlobal.Month && DateTime.Now.Year == dateBasketGlobal.Year)
                        dateBasketState = DateState.Now;

                    else
                        dateBasketState = DateState.Other;

                    GetAllBasketballMatches(dateBasketGlobal.ToString("yyyy-MM-dd"), true);

                }
            }
        }

        /// <summary>
        /// Switches to the live tab, starts both live match loads, and shows the live soccer or
        /// basketball list according to liveState.
        /// </summary>
        void Live_Clicked(object sender, EventArgs e)
        {
            if (State != TabState.Live)
            {

                viewModel.Start();
              
                // State is set before the search text is cleared. If clearing the text runs
                // Entry_TextChanged, that handler already restores the live list and not the old
                // tab's.
                State = TabState.Live;

                favIcon.Source = "tabfavicon.png";
                favLbl.TextColor = Color.White;
                favLyt.BackgroundColor = Color.Black;



                footIcon.Source = "tabfutbolicon.png";
                footLbl.TextColor = Color.White;
                footLyt.BackgroundColor = Color.Black;


                basketIcon.Source = "tabbasketicon.png";
                basketLbl.TextColor = Color.White;
                basketLyt.BackgroundColor = Color.Black;

                liveIcon.Source = "tabcanliicongold.png";
                liveLbl.TextColor = Color.FromHex("#D9C1A1");
                liveLyt.BackgroundColor = Color.FromHex("#444444");
                searchEntry.Text = "";

                DailyTopMainGrid.BackgroundColor = Color.Black;
                // The live tab hides the date row and shows the soccer/basketball switch instead.
                dateLyt.IsVisible = false;
                liveStateLyt.IsVisible = true;
                // The live view follows the LiveSummaries hub while it is open.
                GetSoccerMatches();
                GetBasketMatches();

		        // The list source is set on the main thread and follows the liveState chosen
		        // earlier.
		        Device.BeginInvokeOnMainThread(() =>
                {
                    if (liveState == LiveState.Soccer)
                    {
                        SetListSource(LiveSoccerMatches);
                    }
                    else
                    {
                        SetListSource(LiveBasketMatches);
                    }

                });

            }

        }

        /// <summary>
        /// Switches to the favourites tab, loads yesterday's soccer and basketball summaries so
        /// their favourites join the list, then sorts the list by status and EventId and restripes
        /// the rows.
        /// </summary>
        void Favorite_Clicked(object sender, EventArgs e)
        {

            if (State != TabState.Fav)
            {
                viewModel.Start();
                // Live updates are stopped on every tab change except a change into Live.
                StopLiveMatches();

                State = TabState.Fav;

          
                footIcon.Source = "tabfutbolicon.png";
                footLbl.TextColor = Color.White;
                footLyt.BackgroundColor = Color.Black;


                basketIcon.Source = "tabbasketicon.png";
                basketLbl.TextColor = Color.White;
                basketLyt.BackgroundColor = Color.Black;

                liveIcon.Source = "tabcanliicon.png";
                liveLbl.TextColor = Color.White;
                liveLyt.BackgroundColor = Color.Black;

                favIcon.Source = "tabfavicongold.png";
                favLbl.TextColor = Color.FromHex("#D9C1A1");
                favLyt.BackgroundColor = Color.FromHex("#444444");

                dateLyt.IsVisible = false;
                liveStateLyt.IsVisible = false;
                searchEntry.Text = "";

                DailyTopMainGrid.BackgroundColor = Color.Black;


       
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Yesterday is computed from the device clock at the moment the tab opens.
                    var yesterday = DateTime.Now;
                    yesterday = yesterday.AddDays(-1);
                    // These calls are awaited, so the sort below takes in yesterday's favourites.
                    await SoccerDailySummaries(yesterday.ToString("yyyy-MM-dd"), true);

                    var basketYesterday = DateTime.Now;
                    basketYesterday = basketYesterday.AddDays(-1);
                    await BasketDailySummaries(basketYesterday.ToString("yyyy-MM-dd"), true);

                    // Sets the sort rank of a status: "-" first, then "live", then "v". Any other
                    // status gets IndexOf -1 and so sorts before all three.
                    List<string> statusOrder = new List<string>() { "-", "live", "v" };
                    // Example: statuses v, -, live with EventIds 3, 2, 1 sort to -(2), live(1),
                    // v(3). Equal statuses fall back to EventId order.
                    var sortedList = FavoriteMatches[0].OrderBy(x => statusOrder.IndexOf(x.EventStatus)).ThenBy(x => x.EventId).ToList();

                    // The group is cleared and refilled in sorted order, raising collection
                    // notifications for the bound list.
                    FavoriteMatches[0].Clear();

                    int rowIndex = 0;
                    foreach (var item in sortedList)
                    {
                        // Even rows get white and odd rows #d1d8e0, so rows 0, 1 and 2 come out
                        // white, grey, white.
                        if (rowIndex % 2 == 0)
                        {
                            item.Itembgcolor = "#ffffff";
                            FavoriteMatches[0].Add(item);
                        }
                        else
                        {
                            item.Itembgcolor = "#d1d8e0";
                            FavoriteMatches[0].Add(item);
                        }
                        rowIndex++;
                    }
                    SetListSource(FavoriteMatches);
 

                });

            }
        }

        /// <summary>
        /// Switches to the soccer tab, shows the date row with the stored soccer date, and binds
        /// the already-loaded soccer list without fetching again.
        /// </summary>
        void Football_Clicked(object sender, EventArgs e)
        {
            if (State != TabState.Soccer)
            {

                viewModel.Start();
                StopLiveMatches();

                State = TabState.Soccer;
                favIcon.Source = "tabfavicon.png";
                favLbl.TextColor = Color.White;
                favLyt.BackgroundColor = Color.Black;

               

                basketIcon.Source = "tabbasketicon.png";
                basketLbl.TextColor = Color.White;
                basketLyt.BackgroundColor = Color.Black;


                liveIcon.Source = "tabcanliicon.png";
                liveLbl.TextColor = Color.White;
                liveLyt.BackgroundColor = Color.Black;

                footIcon.Source = "tabfutbolicongold.png";
                footLbl.TextColor = Color.FromHex("#D9C1A1");
                footLyt.BackgroundColor = Color.FromHex("#444444");

                // Soccer turns the top grid white, while the live and favourites tabs make it
                // black.
                DailyTopMainGrid.BackgroundColor = Color.White;
                liveStateLyt.IsVisible = false;
                dateLyt.IsVisible = true;
                searchEntry.Text = "";
                // The label shows the last soccer date picked, not today's date.
                tarih.Text = dateSoccerGlobal.ToString("dd.MM.yyyy");
             
                Device.BeginInvokeOnMainThread(() =>
                {
                    SetListSource(AllSoccerMatches);

                });
            }

        }
    }
}
