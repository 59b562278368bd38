/*
 * Loads one team's profile from the SoccerV2/TeamProfile endpoint and exposes it as two observable
 * collections for the team pages to bind: a single header row and the player list. The constructor
 * starts the first load when a standings row is given, and LoadAllResultSummaries runs the same
 * load again on refresh. The team number comes from the row's id and the language from the UI
 * culture. IsBusy is true for the whole request and is reset in finally, whatever the outcome.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models;
using Newtonsoft.Json;
using Xamarin.Forms;
using static jalraren.Models.SeasonTables;

namespace jalraren.ViewModels
{
    /// <summary>
    /// The team profile behind TeamDetailsPage and SoccerTeamDetails: the standings row that was
    /// tapped (Item), the profile header (manager, team, venue) and the squad.
    /// </summary>
    public class TeamDetailsView : BaseViewModel
    {
        /// <summary>
        /// Holds the three names shown in the header; each load adds at most one of these to
        /// BTeamTeamProfile.
        /// </summary>
        public class TeamProfileHeader
        {
            public string ManagerName { get; set; }
            public string TeamName { get; set; }
            public string VenueName { get; set; }
        }

        public BasicSeasonTableLast Item { get; set; }
        public ObservableCollection<TeamProfileHeader> BTeamTeamProfile { get; set; }
        public ObservableCollection<BasketballTeamProfileModel.PlayerBTeamProf> BTeamPlayers { get; set; }
        public Command LoadAllResultSummaries { get; set; }

        /// <summary>
        /// item is the standings row ("sr:competitor:N" in id); null gives an empty profile.
        /// </summary>
        public TeamDetailsView(BasicSeasonTableLast item)
        {
            Item = item;
            // Null-conditional, so a null row gives a null title instead of throwing.
            Title = item?.Team;
            BTeamTeamProfile = new ObservableCollection<TeamProfileHeader>();
            BTeamPlayers = new ObservableCollection<BasketballTeamProfileModel.PlayerBTeamProf>();
            LoadAllResultSummaries = new Command(async () => await ExecuteTeamProfileCommand());
            if (item != null)
            {
                // Started without awaiting: the constructor returns at once and the collections
                // fill when the response arrives, with errors caught inside the method.
                _ = ExecuteTeamProfileCommand();
            }
        }

        public async Task ExecuteTeamProfileCommand()
        {
            IsBusy = true;
            try
            {
                HttpClient client = new HttpClient();
                // Only the language part of the UI culture goes into the URL, e.g. "tr-TR" gives "tr".
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // The team number is the last colon-separated part of the id, e.g.
                // "sr:competitor:42" gives "42"; a null Item throws here and ends in the empty
                // catch.
                string team = Item.id.Split(':').Last();
                var profile = JsonConvert.DeserializeObject<BasketballTeamProfileModel.RootBTeamProf>(await client.GetStringAsync("https://api.example/api/SoccerV2/TeamProfile/" + lang + "?Team=" + team));
                // Cleared only after the response has been read and parsed, so a failed request
                // leaves the previous header and players in place.
                BTeamTeamProfile.Clear();
                BTeamPlayers.Clear();
                // A null response or Value leaves both lists empty.
                if (profile != null && profile.Value != null)
                {
                    BTeamTeamProfile.Add(new TeamProfileHeader
                    {
                        ManagerName = profile.Value.manager?.name,
                        TeamName = profile.Value.competitor?.name,
                        VenueName = profile.Value.venue?.name
                    });
                    if (profile.Value.players != null)
                    {
                        foreach (var player in profile.Value.players)
                        {
                            BTeamPlayers.Add(player);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
