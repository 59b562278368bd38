/*
 * Loads a ranked match list from the MostLists API for the current UI language and turns each row
 * into a display-ready TopListL: prefixed match id, upper-cased names and tip, team image URLs, a
 * formatted date and a hex colour for its status. The LoadTopList command runs only today's
 * loader, so the Last variant has to be called directly. Both loaders set IsBusy while they run,
 * empty the shared list first and absorb any failure, leaving whatever rows were already added.
 */
using jalraren.Models;
using static jalraren.Models.TopListItems;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    /// <summary>
    /// View model for the dropping-odds lists; both loaders fill the same TopListItems collection,
    /// so whichever runs last decides what the screen shows. The under/over and valuable-odds view
    /// models reuse it with their own list name.
    /// </summary>
    public class PopularTopViewModel : BaseViewModel
    {
        /// <summary>
        /// The MostLists list read by the loaders: today's list is MostLists/{ListName}, yesterday's
        /// MostLists/Last{ListName}.
        /// </summary>
        protected string ListName = "DownOdds";

        /// <summary>
        /// Filled in place by both loaders rather than replaced, so views bound to this instance
        /// see each Clear and Add.
        /// </summary>
        public ObservableCollection<TopListL> TopListItems { get; set; }
        public Command LoadTopList { get; set; }
        public PopularTopViewModel()
        {
            Title = "POPÜLER BAHISLER";
            TopListItems = new ObservableCollection<TopListL>();
            // Wraps only today's loader; the command does not wait for the load to finish, so
            // IsBusy is what signals completion.
            LoadTopList = new Command(async () => await ExecuteLoadItemsCommand());
        }
        async public Task ExecuteLoadItemsCommand()
        {

            IsBusy = true;

            try
            {
                TopListItems.Clear();
                // A new client and bearer header are built on every call; reading
                // Properties["UserToken"] throws when no token is stored, and the catch below
                // absorbs that, leaving the list empty.
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                // Neutral language code from the UI culture, e.g. "tr-TR" gives "tr" and "en-US"
                // gives "en"; it becomes the last URL segment.
                string _lang = CultureInfo.CurrentUICulture.Name.Split('-')[0].ToString();
                // GetStringAsync throws on a non-success status code, so an error response also
                // ends with an empty list.
                var _result = await httpClient.GetStringAsync("https://api.example/api/MostLists/" + ListName + "/" + _lang);
                RootTopListL topListRoot = JsonConvert.DeserializeObject<RootTopListL>(_result);

                string statusColor = "";
                // A JSON null body deserializes to null and leaves the list empty.
                if (topListRoot != null)
                {
                    // Clears again after the await, so rows that another load added while this one
                    // was waiting are dropped before this load's rows go in.
                    TopListItems.Clear();
                    for (int i = 0; i < topListRoot.Value.TopList.Count; i++)
                    {
                        // Status "1", "2" or "3" picks grey, green or red; any other value keeps
                        // the colour of the previous row, or the empty string for the first row.
                        if (topListRoot.Value.TopList[i].Status == "1") { statusColor = "#666666"; }
                        if (topListRoot.Value.TopList[i].Status == "2") { statusColor = "#039200"; }
                        if (topListRoot.Value.TopList[i].Status == "3") { statusColor = "#AB0000"; }

                        // MatchId 123 becomes "sr:sport_event:123", HomeCode 45 becomes the
                        // .../teams/45.png URL, and a blank Score shows as "v"; ToUpper and the
                        // date parse and format use the current culture, so "/" prints as that
                        // culture's date separator.
                        TopListItems.Add(new TopListL()
                        {
                            Id = topListRoot.Value.TopList[i].Id,
                            MatchId = "sr:sport_event:" + topListRoot.Value.TopList[i].MatchId,

                            HomeName = topListRoot.Value.TopList[i].HomeName.ToUpper(),
                            AwayName = topListRoot.Value.TopList[i].AwayName.ToUpper(),
                            Score = string.IsNullOrWhiteSpace(topListRoot.Value.TopList[i].Score) == true ? "v" : topListRoot.Value.TopList[i].Score,
                            AwayCode = "https://images.example/images/Soccer/teams/" + topListRoot.Value.TopList[i].AwayCode + ".png",
                            HomeCode = "https://images.example/images/Soccer/teams/" + topListRoot.Value.TopList[i].HomeCode + ".png",
                            MatchDate = Convert.ToDateTime(topListRoot.Value.TopList[i].MatchDate).ToString("dd/MM/yyyy HH:mm"),
                            LeagueId = topListRoot.Value.TopList[i].LeagueId,
                            LeagueName = topListRoot.Value.TopList[i].LeagueName,
                            MatchOdd = topListRoot.Value.TopList[i].MatchOdd,
                            MatchTip = topListRoot.Value.TopList[i].MatchTip.ToUpper(),
                            Status = statusColor,
                            SeasonId = topListRoot.Value.TopList[i].SeasonId,
                            IddaaId = topListRoot.Value.TopList[i].IddaaId
                        });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs after success and failure alike, so the busy flag is reset either way.
                IsBusy = false;
            }

        }


        /// <summary>
        /// Same as ExecuteLoadItemsCommand but reads the Last{ListName} endpoint; changes to row
        /// mapping must be made in both.
        /// </summary>
        async public Task ExecuteLoadLastItemsCommand()
        {

            // IsBusy is shared with today's loader, so if both run at once, whichever finishes
            // first clears it while the other is still loading.
            IsBusy = true;

            try
            {
                TopListItems.Clear();
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                string _lang = CultureInfo.CurrentUICulture.Name.Split('-')[0].ToString();
                // Only the path differs: with ListName "DownOdds" this reads
                // MostLists/LastDownOdds/{language}.
                var _result = await httpClient.GetStringAsync("https://api.example/api/MostLists/Last" + ListName + "/" + _lang);
                RootTopListL topListRoot = JsonConvert.DeserializeObject<RootTopListL>(_result);
                string statusColor = "";
                if (topListRoot != null)
                {
                    TopListItems.Clear();
                    for (int i = 0; i < topListRoot.Value.TopList.Count; i++)
                    {
                        if (topListRoot.Value.TopList[i].Status == "1") { statusColor = "#666666"; }
                        if (topListRoot.Value.TopList[i].Status == "2") { statusColor = "#039200"; }
                        if (topListRoot.Value.TopList[i].Status == "3") { statusColor = "#AB0000"; }

                        TopListItems.Add(new TopListL()
                        {
                            Id = topListRoot.Value.TopList[i].Id,
                            MatchId = "sr:sport_event:" + topListRoot.Value.TopList[i].MatchId,
                            HomeName = topListRoot.Value.TopList[i].HomeName.ToUpper(),
                            AwayName = topListRoot.Value.TopList[i].AwayName.ToUpper(),
                            Score = string.IsNullOrWhiteSpace(topListRoot.Value.TopList[i].Score) == true ? "v" : topListRoot.Value.TopList[i].Score,
                            AwayCode = "https://images.example/images/Soccer/teams/" + topListRoot.Value.TopList[i].AwayCode + ".png",
                            HomeCode = "https://images.example/images/Soccer/teams/" + topListRoot.Value.TopList[i].HomeCode + ".png",
                            MatchDate = Convert.ToDateTime(topListRoot.Value.TopList[i].MatchDate).ToString("dd/MM/yyyy HH:mm"),
                            LeagueId = topListRoot.Value.TopList[i].LeagueId,
                            LeagueName = topListRoot.Value.TopList[i].LeagueName,
                            MatchOdd = topListRoot.Value.TopList[i].MatchOdd,
                            MatchTip = topListRoot.Value.TopList[i].MatchTip.ToUpper(),
                            Status = statusColor,
                            SeasonId = topListRoot.Value.TopList[i].SeasonId,
                            IddaaId = topListRoot.Value.TopList[i].IddaaId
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
