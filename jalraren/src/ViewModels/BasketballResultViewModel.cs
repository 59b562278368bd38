/*
 * Loads one day's basketball match summaries from a web API in the app's UI language and turns
 * each one into a display row. The constructor starts a load for today and wires
 * LoadAllBResultSummaries to reload the same date. For each summary, ExecuteBDailySummariesCommand
 * chooses a status label and blanks scores when there is no result. It also shortens long team
 * names, takes the numeric parts of colon-separated ids and builds a flag image address from the
 * category id. IsBusy is set for the duration, and any exception ends the load, keeping the rows
 * added before it.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.Models.LiveSummariesItem;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Globalization;

namespace jalraren.ViewModels
{
    public class BasketballResultViewModel : BaseViewModel
    {
        public ObservableCollection<BasicMatchItem> BDailySummaries { get; set; }

        public Command LoadAllBResultSummaries { get; set; }


        public BasicMatchItem lastMatchItem;
        public ObservableCollection<Grouping<string, BasicMatchItem>> CompanyList { get; set; }
        public ObservableCollection<Grouping<string, BasicMatchItem>> CompanyListX { get; set; }


        public BasketballResultViewModel()
        {
            BDailySummaries = new ObservableCollection<BasicMatchItem>();
            // Not awaited, and it runs before the grouping collections below are created. The
            // constructor continues once the request reaches its first await.
            ExecuteBDailySummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"));
            CompanyList = new ObservableCollection<Grouping<string, BasicMatchItem>>();
            CompanyListX = new ObservableCollection<Grouping<string, BasicMatchItem>>();
            LoadAllBResultSummaries = new Command(async () => await ExecuteBDailySummariesCommand(DateTime.Now.ToString("yyyy-MM-dd")));
        }
        public async Task ExecuteBDailySummariesCommand(string date)
        {
            IsBusy = true;
            try
            {

                BDailySummaries.Clear();
                HttpClient client = new HttpClient();

                // Takes the language part of the culture name, so "tr-TR" gives "tr" and "en-US"
                // gives "en".
                var appLang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];

                string response = await client.GetStringAsync($"https://api-scores.example/api/DailyV2/BDailySummaries/{appLang}?date={date}");
                var dailySummaries = JsonConvert.DeserializeObject<RootLiveSummaries>(response);

                if (dailySummaries != null)
                {
                    // These locals are declared outside the loop, so their values carry over
                    // between summaries. status is set only for the five statuses checked below,
                    // so a summary with any other status keeps the previous row's status, and the
                    // first row gets an empty one.
                    string status = "";
                    string homename = "";
                    string awayname = "";
                    string homeTeamId = "";
                    string awayTeamId = "";
                    string categoryId = "";
                    string homeScore = "";
                    string awayScore = "";


                    BDailySummaries.Clear();
                    for (int i = 0; i < dailySummaries.Value.summaries.Count; i++)
                    {
                        // Scores are read first and then blanked below for statuses that have no
                        // result.
                        homeScore = dailySummaries.Value.summaries[i].sport_event_status.home_score.ToString();
                        awayScore = dailySummaries.Value.summaries[i].sport_event_status.away_score.ToString();
                        homename = dailySummaries.Value.summaries[i].sport_event.competitors[0].name;
                        awayname = dailySummaries.Value.summaries[i].sport_event.competitors[1].name;
                        // The checks are separate ifs. Each compares the same status string, so at
                        // most one of them applies.
                        if (dailySummaries.Value.summaries[i].sport_event_status.status == "postponed")
                        {
                            status = Resources.AppResources.ERT_ERTELENDİ;
                            homeScore = "";
                            awayScore = "";
                        }
                        if (dailySummaries.Value.summaries[i].sport_event_status.status == "not_started")
                        {
                            status = "";
                            homeScore = "";
                            awayScore = "";
                        }
                        if (dailySummaries.Value.summaries[i].sport_event_status.status == "closed")
                        {
                            status = Resources.AppResources.MS_MAC_SONUCU;
                        }
                        if (dailySummaries.Value.summaries[i].sport_event_status.status == "canceled")
                        {
                            status = Resources.AppResources.IPT_IPTAL_EDILDI;
                            homeScore = "";
                            awayScore = "";
                        }
                        if (dailySummaries.Value.summaries[i].sport_event_status.status == "live")
                        {
                            // Keeps the first two characters of played and adds an apostrophe, so
                            // a played text of "34:12" shows as "34'". Text shorter than two
                            // characters, or a null clock, throws.
                            status = dailySummaries.Value.summaries[i].sport_event_status.clock.played.ToString().Substring(0, 2) + "'";
                        }
                        // Only names longer than 16 characters are cut, and they are cut to 15. A
                        // 16-character name stays whole, while a 20-character name keeps its first
                        // 15.
                        if (dailySummaries.Value.summaries[i].sport_event.competitors[0].name.Length > 16)
                        {
                            homename = dailySummaries.Value.summaries[i].sport_event.competitors[0].name.ToString().Substring(0, 15);
                        }
                        if (dailySummaries.Value.summaries[i].sport_event.competitors[1].name.Length > 16)
                        {
                            awayname = dailySummaries.Value.summaries[i].sport_event.competitors[1].name.ToString().Substring(0, 15);
                        }
                        // Takes the third colon-separated part, so "a:b:123" gives "123". An id
                        // with fewer than three parts throws and ends the load.
                        categoryId = dailySummaries.Value.summaries[i].sport_event.sport_event_context.category.id.Split(':')[2].ToString();
                        homeTeamId = dailySummaries.Value.summaries[i].sport_event.competitors[0].id.Split(':')[2].ToString();
                        awayTeamId = dailySummaries.Value.summaries[i].sport_event.competitors[1].id.Split(':')[2].ToString();

                        // LeagueId holds a flag image address built from categoryId, not a league
                        // id. The competition name is upper-cased and start_time is shown as
                        // day/month/year and 24-hour time.
                        BDailySummaries.Add(new BasicMatchItem
                        {
                            Id = dailySummaries.Value.summaries[i].sport_event.id,
                            LeagueId = $"https://flags.example/main_flags/{categoryId}.png",
                            LeagueName = dailySummaries.Value.summaries[i].sport_event.sport_event_context.competition.name.ToUpper(),
                            HomeTeam = homename,
                            HomeTeamId = homeTeamId,
                            AwayTeamId = awayTeamId,
                            AwayTeam = awayname,
                            ScoreHome = homeScore,
                            ScoreAway = awayScore,
                            MatchTime = dailySummaries.Value.summaries[i].sport_event.start_time.ToString("dd/MM/yyyy HH:mm"),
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
                // Runs in finally so the busy indicator clears after an exception too.
                IsBusy = false;
            }

        }
    }
}
