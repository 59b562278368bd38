/*
 * Builds a day's flat match list from the grouped daily feed, turning each league's matches into
 * BasicMatchItem rows that carry the league's id and name. The constructor starts today's load,
 * and later calls can ask for another date. Each call clears the list first. The status text and
 * scores are chosen for each match from its EventStatus.
 */
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using static jalraren.Models.NewGroupedMatchModel;

namespace jalraren.ViewModels
{
    /// <summary>
    /// MatchResultsPage's flat list of a day's football matches: the soccer twin of
    /// BasketballResultViewModel, read from the grouped daily feed the other football lists use.
    /// </summary>
    public class MatchResultViewModel : BaseViewModel
    {
        public ObservableCollection<BasicMatchItem> BDailySummaries { get; set; }

        public MatchResultViewModel()
        {
            BDailySummaries = new ObservableCollection<BasicMatchItem>();
            // Not awaited, as in the basketball twin: the list fills in when today's feed arrives.
            ExecuteDailySummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Loads the matches of date ("yyyy-MM-dd") into BDailySummaries, one row per match.
        /// </summary>
        public async Task ExecuteDailySummariesCommand(string date)
        {
            IsBusy = true;
            try
            {
                BDailySummaries.Clear();
                HttpClient client = new HttpClient();
                // The language part of the UI culture picks the feed language: "tr-TR" gives "tr",
                // and a name without a dash, such as "en", is kept as it is.
                var appLang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                string response = await client.GetStringAsync($"https://api.matchfeed.example/api/SoccerV2/DailySummariesV2/{appLang}?date={date}");
                var daily = JsonConvert.DeserializeObject<NewRootGrouped>(response);
                // The row date comes from the requested date, not from the match, reformatted from
                // yyyy-MM-dd to dd/MM/yyyy. A malformed date throws only after the download, so
                // the list stays empty.
                var day = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
                // A network error, bad JSON or a null Value or LiveMatches throws into the empty
                // catch, and any rows added up to that point stay in the list.
                foreach (var league in daily.Value.LiveMatches)
                {
                    foreach (var match in league.LiveMatches)
                    {
                        // Kick-off time or minute while not finished; scores only once the match
                        // has started.
                        string status = match.Time;
                        string homeScore = match.HomeFTScore;
                        string awayScore = match.AwayFTScore;
                        // Scores are blanked for these three states, and every other state shows
                        // HomeFTScore and AwayFTScore as received.
                        if (match.EventStatus == "not_started" || match.EventStatus == "postponed" || match.EventStatus == "canceled")
                        {
                            homeScore = "";
                            awayScore = "";
                        }
                        // The checks that follow only replace the status text: postponed and
                        // canceled get their own labels, closed or ended get the final-result
                        // label, and every other state keeps match.Time.
                        if (match.EventStatus == "postponed")
                        {
                            status = AppResources.ERT_ERTELENDİ;
                        }
                        if (match.EventStatus == "canceled")
                        {
                            status = AppResources.IPT_IPTAL_EDILDI;
                        }
                        if (match.EventStatus == "closed" || match.EventStatus == "ended")
                        {
                            status = AppResources.MS_MAC_SONUCU;
                        }
                        // Every row of one call gets the same day string as its MatchTime.
                        BDailySummaries.Add(new BasicMatchItem
                        {
                            Id = match.EventId,
                            LeagueId = league.LeagueId,
                            LeagueName = league.LeagueName,
                            HomeTeam = match.HomeName,
                            HomeTeamId = match.HomeId,
                            AwayTeam = match.AwayName,
                            AwayTeamId = match.AwayId,
                            ScoreHome = homeScore,
                            ScoreAway = awayScore,
                            MatchTime = day,
                            IsStatus = status
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // IsBusy is cleared whether the load succeeded or failed.
                IsBusy = false;
            }
        }
    }
}
