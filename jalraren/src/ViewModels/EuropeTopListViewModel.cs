/*
 * Fetches the European top tips from a web API, as either the upcoming list or the past list, and
 * turns each row into a display-ready entry in one shared observable collection. Each loader sets
 * IsBusy, clears the collection, sends a GET request with a bearer token from the application
 * properties and the UI language code, then deserializes the JSON. It then adds one entry per row,
 * with upper-cased names, team image links, a reformatted date and a status colour. The
 * constructor's command runs only the upcoming loader, while the past loader is a public method
 * called directly.
 */
using jalraren.Models;
using static jalraren.Models.TopListItems;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    /// <summary>
    /// Backs both the upcoming and the past European top tips lists, which share one collection.
    /// </summary>
    public class EuropeTopListViewModel : BaseViewModel
    {
        /// <summary>
        /// Both loaders write here and each rebuilds it from scratch, so a later load replaces the
        /// rows of an earlier one instead of merging with them.
        /// </summary>
        public ObservableCollection<TopListL> TopListItems { get; set; }
        public Command LoadTopList { get; set; }
        public EuropeTopListViewModel()
        {
            Title = "AVRUPA TOP LIST";
            TopListItems = new ObservableCollection<TopListL>();
            // Only the upcoming list is bound to a command, so a caller that wants the past list
            // must invoke ExecuteLoadLastItemsCommand itself.
            LoadTopList = new Command(async () => await ExecuteLoadItemsCommand());
        }
        /// <summary>
        /// Loads the upcoming list; a call to the past-list loader replaces its contents.
        /// </summary>
        public async Task ExecuteLoadItemsCommand()
        {
            // Set before the try so that the finally block can reset it on success, on an
            // exception and on a null result alike.
            IsBusy = true;

            try
            {
                TopListItems.Clear();



                // A fresh client is made per call, so the bearer header set next belongs to this
                // request only.
                var client = new HttpClient();
                // Reading "UserToken" throws when the key is absent, and the catch below turns
                // that into an empty list.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                // The language code becomes the last URL segment, so "tr-TR" gives "tr" and a
                // request to .../MostLists/Europe/tr.
                var LanguageName = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // Declared outside the loop, so a row with a status other than "1", "2" or "3"
                // keeps the colour of the row before it.
                string statusColor = "";
                var response = await client.GetStringAsync($"https://api.matchdesk.example/api/MostLists/Europe/" + LanguageName);
                var content = JsonConvert.DeserializeObject<RootTopListL>(response);

                // A JSON body of null deserializes to null and leaves the list empty. A null Value
                // or TopList instead throws inside the loop and ends in the catch.
                if (content != null)
                {
                    // The list is cleared a second time after the await, so rows left by another
                    // load that ran during the request are dropped.
                    TopListItems.Clear();
                    for (int i = 0; i < content.Value.TopList.Count; i++)
                    {
                        // Only one of these separate checks can match a given status string. For
                        // statuses "2" then "5", both rows get "#039200".
                        if (content.Value.TopList[i].Status == "1") { statusColor = "#666666"; }
                        if (content.Value.TopList[i].Status == "2") { statusColor = "#039200"; }
                        if (content.Value.TopList[i].Status == "3") { statusColor = "#AB0000"; }

                        // A null HomeName, AwayName or MatchTip throws on ToUpper and stops the
                        // loop, leaving the rows added so far on screen. A team code of 123
                        // becomes .../teams/123.png. MatchDate is parsed with the current culture
                        // and rewritten as "dd/MM/yyyy HH:mm".
                        TopListItems.Add(new TopListL
                        {
                            Id = content.Value.TopList[i].Id,
                            MatchId = "sr:sport_event:" + content.Value.TopList[i].MatchId,
                            HomeName = content.Value.TopList[i].HomeName.ToUpper(),
                            AwayName = content.Value.TopList[i].AwayName.ToUpper(),
                            Score = string.IsNullOrWhiteSpace(content.Value.TopList[i].Score) ? "v" : content.Value.TopList[i].Score,
                            AwayCode = "https://images.matchdesk.example/images/Soccer/teams/" + content.Value.TopList[i].AwayCode + ".png",
                            HomeCode = "https://images.matchdesk.example/images/Soccer/teams/" + content.Value.TopList[i].HomeCode + ".png",
                            MatchDate = Convert.ToDateTime(content.Value.TopList[i].MatchDate).ToString("dd/MM/yyyy HH:mm"),
                            LeagueId = content.Value.TopList[i].LeagueId,
                            LeagueName = content.Value.TopList[i].LeagueName,
                            MatchOdd = content.Value.TopList[i].MatchOdd,
                            MatchTip = content.Value.TopList[i].MatchTip.ToUpper(),
                            Status = statusColor,
                            SeasonId = content.Value.TopList[i].SeasonId,
                            IddaaId = content.Value.TopList[i].IddaaId
                        });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Same as the upcoming loader but reads the past list from "LastEurope".
        /// </summary>
        public async Task ExecuteLoadLastItemsCommand()
        {
            // IsBusy is true for the whole request, so a view bound to it can show a spinner while
            // the past list loads.
            IsBusy = true;
            try
            {
                // Cleared before the request, so the screen is empty while the load runs.
                TopListItems.Clear();



                var client = new HttpClient();
                // Like the upcoming loader, this one needs a "UserToken" entry in the application
                // properties before it runs.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var LanguageName = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                string statusColor = "";
                // Only this path segment differs from the upcoming loader, and both lists share
                // the response shape RootTopListL.
                var response = await client.GetStringAsync($"https://api.matchdesk.example/api/MostLists/LastEurope/"  + LanguageName);
                var content = JsonConvert.DeserializeObject<RootTopListL>(response);

                if (content != null)
                {
                    // As in the upcoming loader, a second clear after the await drops rows that
                    // another load added while this request was in flight.
                    TopListItems.Clear();
                    for(int i=0;i<content.Value.TopList.Count; i++)
                    {
                        if (content.Value.TopList[i].Status == "1") { statusColor = "#666666"; }
                        if (content.Value.TopList[i].Status == "2") { statusColor = "#039200"; }
                        if (content.Value.TopList[i].Status == "3") { statusColor = "#AB0000"; }

                        // This mapping duplicates the upcoming loader's mapping field for field,
                        // so a change to one usually needs the same change here.
                        TopListItems.Add(new TopListL
                        {
                            Id = content.Value.TopList[i].Id,
                            MatchId = "sr:sport_event:" + content.Value.TopList[i].MatchId,
                            HomeName = content.Value.TopList[i].HomeName.ToUpper(),
                            AwayName = content.Value.TopList[i].AwayName.ToUpper(),
                            Score = string.IsNullOrWhiteSpace(content.Value.TopList[i].Score) ? "v" : content.Value.TopList[i].Score,
                            AwayCode = "https://images.matchdesk.example/images/Soccer/teams/" + content.Value.TopList[i].AwayCode + ".png",
                            HomeCode = "https://images.matchdesk.example/images/Soccer/teams/" + content.Value.TopList[i].HomeCode + ".png",
                            MatchDate = Convert.ToDateTime(content.Value.TopList[i].MatchDate).ToString("dd/MM/yyyy HH:mm"),
                            LeagueId = content.Value.TopList[i].LeagueId,
                            LeagueName = content.Value.TopList[i].LeagueName,
                            MatchOdd = content.Value.TopList[i].MatchOdd,
                            MatchTip = content.Value.TopList[i].MatchTip.ToUpper(),
                            Status = statusColor,
                            SeasonId = content.Value.TopList[i].SeasonId,
                            IddaaId = content.Value.TopList[i].IddaaId
                        });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
