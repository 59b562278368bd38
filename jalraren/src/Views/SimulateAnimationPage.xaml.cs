/*
 * Simulates a match between two teams: the page averages their past meetings, fetched from a web
 * API, into a predicted score and statistics, and shows them behind an animated 90-minute clock.
 * The constructor starts three things at once: a server-date lookup for the date label, a UI timer
 * for the clock, and the simulation request. The request and the timer share the latest field and
 * the page's IsBusy flag. The request sets IsBusy before its first await and clears it in finally,
 * and the timer holds its last minute while IsBusy is true, so results are read only after the
 * request has ended. A failed or empty request leaves the under/over value unset, which makes the
 * timer show an alert instead of filling the labels.
 */
using jalraren.Models;
using static jalraren.Models.SimulationModel;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulateAnimationPage : ContentPage
    {
        /// <summary>
        /// Written only by ExecuteSimulationCommand and read by the timer callback when the clock
        /// ends; it starts empty, so its fields stay unset if the request fails.
        /// </summary>
        LatestSimulation latest;

        /// <summary>
        /// Ids come as "sr:competitor:N"; the simulation is asked for with the bare numbers. The
        /// 90' clock runs while the simulation loads, holding at its last minute until the request
        /// has ended, and the result labels are filled when it ends.
        /// </summary>
        public SimulateAnimationPage(string homeId, string awayId, string homeName, string awayName)
        {
            InitializeComponent();
            Title = AppResources.SIMULASYON;
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            // For an id such as "sr:competitor:17" this yields "17"; an id without colons is kept
            // whole.
            string home = homeId.Split(':').Last();
            string away = awayId.Split(':').Last();
            latest = new LatestSimulation();
            // Not awaited, so the date label fills in whenever the lookup completes and never
            // delays the clock.
            _ = GetDate();
            // One tick per 100 ms and 80 per tick: 7200 gives 90 ticks, the clock ends at 90'.
            RunTimer(7200, 0);
            // Not awaited, but IsBusy is set before the method's first await, so it is already
            // true when the first timer tick runs 100 ms later. The name labels below are set
            // before the request resumes, and the method later copies them into latest.
            _ = ExecuteSimulationCommand(home, away);
            homeTeamLogo.Source = "https://images.matchdata.example/images/Soccer/teams/" + home + ".png";
            awayTeamLogo.Source = "https://images.matchdata.example/images/Soccer/teams/" + away + ".png";
            homeTeamName.Text = homeName;
            awayTeamName.Text = awayName;
        }

        /// <summary>
        /// Shows the server's date text with a " TSI" suffix. It falls back to the device clock,
        /// formatted dd.MM.yyyy HH:mm, when the call throws, returns blank text or returns text
        /// that does not parse.
        /// </summary>
        private async Task GetDate()
        {
            try
            {
                var client = new HttpClient();
                string date = await client.GetStringAsync("https://api.matchdata.example/api/Helper/GetDateTime");
                if (!string.IsNullOrWhiteSpace(date))
                {
                    // Quote characters are stripped so that a quoted value can be parsed and
                    // displayed.
                    date = date.Replace("\"", "");
                    // Parsing only validates the text, using the current culture's rules; the
                    // server's text itself is displayed unchanged, not reformatted.
                    if (DateTime.TryParse(date, out _))
                    {
                        lbldate.Text = date + " TSI";
                        return;
                    }
                }
                lbldate.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm") + " TSI";
            }
            catch (Exception)
            {
                lbldate.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm") + " TSI";
            }
        }

        /// <summary>
        /// time is a budget spent at 80 per tick and minute is the displayed count; both are
        /// captured by the lambda, so they persist between ticks. Returning true keeps the timer
        /// running and returning false stops it.
        /// </summary>
        private void RunTimer(double time, double minute)
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                // With 80 left the clock shows 89' and stays there, tick after tick, while the
                // request runs; once IsBusy is false the next tick reaches the result step. The
                // double comparisons are exact because every value is a whole multiple of 80.
                if (time == 80 && IsBusy)
                    return true;
                minute++;
                time -= 80;
                abcTimer.Text = minute.ToString() + "'";
                if (time == 0)
                {
                    // Replaces the 90' text set on this same tick, so 90' is never seen.
                    abcTimer.Text = AppResources.TAMAMLANDI;
                    animationView.IsVisible = false;
                    // underOver is set last on success, so without it there is no result to show.
                    if (latest.underOver == null)
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.MAC_TAHMINI_HATA, AppResources.TAMAM);
                        return false;
                    }
                    // Shows the averaged full-time score, for example "2 - 1".
                    matchResult.Text = latest.HFTResult + " - " + latest.AFTResult;
                    auLabel.Text = latest.underOver;
                    kgLabel.Text = latest.goalYes;
                    oynHLabel.Text = latest.HBallPosition + "%";
                    oynTextLabel.Text = AppResources.TOP_OYNAMA;
                    oynALabel.Text = latest.ABallPosition + "%";
                    shotHLabel.Text = latest.HShotTotal.ToString();
                    shotTextLabel.Text = AppResources.SUT;
                    shotALabel.Text = latest.AShotTotal.ToString();
                    cornerHLabel.Text = latest.Hcorner.ToString();
                    cornerTextLabel.Text = AppResources.KORNER;
                    cornerALabel.Text = latest.Acorner.ToString();
                    offsideHLabel.Text = latest.HOffsides.ToString();
                    offsideTextLabel.Text = AppResources.OFSAYT;
                    offsideALabel.Text = latest.AOffsides.ToString();
                    yellowHLabel.Text = latest.HyellowCard.ToString();
                    yellowTextLabel.Text = AppResources.SARI_KARTLAR;
                    yellowALabel.Text = latest.AyellowCard.ToString();
                    redHLabel.Text = latest.HredCard.ToString();
                    redTextLabel.Text = AppResources.KIRMIZI_KARTLAR;
                    redALabel.Text = latest.AredCard.ToString();
                    return false;
                }
                return true;
            });
        }

        private async Task ExecuteSimulationCommand(string hometeam, string awayteam)
        {
            // Scale for the possession shares, turning a fraction into a percentage.
            int maxvalues = 100;

            IsBusy = true;
            // The sums are nullable because they add nullable statistics. Lifted addition makes a
            // sum null for the rest of the loop once any added value is null.
            int? hposssesionvalue = 0;
            int? aposssesionvalue = 0;
            int? hshottotalvalue = 0;
            int? ashottotalvalue = 0;
            int? hoffsidesvalue = 0;
            int? aoffsidesvalue = 0;
            int hftresultvalue = 0;
            int hhtresultvalue = 0;
            int? hcornervalue = 0;
            int? hyellowcardvalue = 0;
            int? hredcardvalue = 0;
            int aftresultvalue = 0;
            int ahtresultvalue = 0;
            int? acornervalue = 0;
            int? ayellowcardvalue = 0;
            int? aredcardvalue = 0;

            try
            {
                var http = new HttpClient();
                // Only the language part of the UI culture is sent, for example "tr" for "tr-TR".
                var lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var result = await http.GetStringAsync("https://api.matchdata.example/api/SoccerV2/SimulationQuery/" + lang + "" + "?fTeam=" + hometeam + "&tTeam=" + awayteam);
                RootSimulation simulation = JsonConvert.DeserializeObject<RootSimulation>(result);
                if (simulation != null)
                {

                    // Counts every meeting, including those whose statistics could not be read,
                    // and every average below divides by it. With no meetings it stays 0, the
                    // integer divisions throw, and the outer catch leaves underOver null, so the
                    // timer shows the alert.
                    int sayac = 0;
                    string fteamvs = hometeam;
                    // In each meeting this is replaced by whichever team faced the simulated home
                    // team, so the away totals follow that opponent rather than the requested away
                    // team.
                    string tteamvs = awayteam;

                    foreach (var meeting in simulation.Value.last_meetings)
                    {
                        sayac = sayac + 1;

                        // Index 2 is the bare number of an "sr:competitor:N" id, the same form as
                        // the ids passed in.
                        var home = meeting.sport_event.competitors[0].id.Split(':');
                        var away = meeting.sport_event.competitors[1].id.Split(':');

                        // Each team is credited with its own goals, whichever side it played on.
                        if (fteamvs == home[2]) { hftresultvalue = hftresultvalue + meeting.sport_event_status.home_score; tteamvs = away[2]; }
                        if (fteamvs == away[2]) { hftresultvalue = hftresultvalue + meeting.sport_event_status.away_score; tteamvs = home[2]; }
                        // Example: if team 17 (the simulated home team) lost 2-1 away at team 42,
                        // the home sum gains 1 and tteamvs becomes 42, whose 2 goals go to the
                        // away sum.
                        if (tteamvs == home[2]) { aftresultvalue = aftresultvalue + meeting.sport_event_status.home_score; }
                        if (tteamvs == away[2]) { aftresultvalue = aftresultvalue + meeting.sport_event_status.away_score; }
                        // Alternates between 1 and 2. The first competitor entry with statistics is
                        // the meeting's home side and the next one its away side; each feeds the
                        // totals of the simulated team that played there.
                        int sayac2 = 1;
                        // A failure while reading this meeting's statistics, such as absent
                        // statistics, skips only the statistics still unread for this meeting. Its
                        // goals are already added and it still counts in sayac.
                        try
                        {
                            foreach (var competitor in meeting.statistics.totals.competitors)
                            {
                                if (fteamvs == home[2] && sayac2 == 1)
                                {
                                    hposssesionvalue = hposssesionvalue + competitor.statistics.ball_possession;
                                    hshottotalvalue = hshottotalvalue + competitor.statistics.shots_total;
                                    hoffsidesvalue = hoffsidesvalue + competitor.statistics.offsides;
                                    hcornervalue = hcornervalue + competitor.statistics.corner_kicks;
                                    hyellowcardvalue = hyellowcardvalue + competitor.statistics.yellow_cards;
                                    hredcardvalue = hredcardvalue + competitor.statistics.red_cards;

                                    sayac2 = 2;
                                }
                                else if (fteamvs == away[2] && sayac2 == 1)
                                {
                                    // Reached when the simulated home team was the meeting's away
                                    // side. The first entry is then its opponent and feeds the
                                    // away totals; the next entry feeds the home totals through
                                    // the tteamvs == home[2] branch.
                                    aposssesionvalue = aposssesionvalue + competitor.statistics.ball_possession;
                                    ashottotalvalue = ashottotalvalue + competitor.statistics.shots_total;
                                    aoffsidesvalue = aoffsidesvalue + competitor.statistics.offsides;
                                    acornervalue = acornervalue + competitor.statistics.corner_kicks;
                                    ayellowcardvalue = ayellowcardvalue + competitor.statistics.yellow_cards;
                                    aredcardvalue = aredcardvalue + competitor.statistics.red_cards;

                                    sayac2 = 2;
                                }
                                else if (tteamvs == home[2] && sayac2 == 2)
                                {
                                    hposssesionvalue = hposssesionvalue + competitor.statistics.ball_possession;
                                    hshottotalvalue = hshottotalvalue + competitor.statistics.shots_total;
                                    hoffsidesvalue = hoffsidesvalue + competitor.statistics.offsides;
                                    hcornervalue = hcornervalue + competitor.statistics.corner_kicks;
                                    hyellowcardvalue = hyellowcardvalue + competitor.statistics.yellow_cards;
                                    hredcardvalue = hredcardvalue + competitor.statistics.red_cards;

                                    sayac2 = 1;
                                }
                                else if (tteamvs == away[2] && sayac2 == 2)
                                {
                                    aposssesionvalue = aposssesionvalue + competitor.statistics.ball_possession;
                                    ashottotalvalue = ashottotalvalue + competitor.statistics.shots_total;
                                    aoffsidesvalue = aoffsidesvalue + competitor.statistics.offsides;
                                    acornervalue = acornervalue + competitor.statistics.corner_kicks;
                                    ayellowcardvalue = ayellowcardvalue + competitor.statistics.yellow_cards;
                                    aredcardvalue = aredcardvalue + competitor.statistics.red_cards;

                                    sayac2 = 1;
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    // The upper bound is exclusive, so the value is 40..59 and remainingPossession is 41..60.
                    // The fallback split always adds up to 100.
                    int rndvalue = new Random().Next(40, 60);
                    int remainingPossession = 100 - rndvalue;
                    try
                    {
                        decimal aballvalue = ((decimal?)(aposssesionvalue / sayac) / (decimal?)(aposssesionvalue / sayac + hposssesionvalue / sayac) * maxvalues).Value;
                        decimal hballvalue = ((decimal?)(hposssesionvalue / sayac) / (decimal?)(aposssesionvalue / sayac + hposssesionvalue / sayac) * maxvalues).Value;
                        // The averages use integer division before the share is taken. Example:
                        // sums 110 and 90 over 2 meetings give 55 and 45, so the away share is 45
                        // / 100 * 100 = 45. Two zero averages throw DivideByZeroException, and a
                        // null sum makes .Value throw; either one falls through to the random
                        // split. Convert.ToInt32 rounds to the nearest integer, and exact halves
                        // go to the even one.
                        latest.ABallPosition = Convert.ToInt32(aballvalue);
                        latest.HBallPosition = Convert.ToInt32(hballvalue);

                    }
                    catch
                    {
                        latest.ABallPosition = rndvalue;
                        latest.HBallPosition = remainingPossession;
                    }


                    // Integer division truncates: 7 goals over 3 meetings give a predicted 2.
                    latest.HFTResult = hftresultvalue / sayac;
                    latest.AFTResult = aftresultvalue / sayac;
                    latest.HHTresult = hhtresultvalue / sayac;
                    latest.AHTresult = ahtresultvalue / sayac;

                    latest.HOffsides = hoffsidesvalue / sayac;
                    latest.AOffsides = aoffsidesvalue / sayac;

                    latest.Hcorner = hcornervalue / sayac;
                    latest.Acorner = acornervalue / sayac;

                    latest.HyellowCard = hyellowcardvalue / sayac;
                    latest.AyellowCard = ayellowcardvalue / sayac;

                    latest.HredCard = hredcardvalue / sayac;
                    latest.AredCard = aredcardvalue / sayac;


                    Random rnd = new Random();
                    rnd.Next(5, 10);
                    // Each shot total is drawn at random from 5 to 9, because the upper bound is
                    // exclusive.
                    latest.HShotTotal = rnd.Next(5, 10);
                    latest.AShotTotal = rnd.Next(5, 10);



                    // These labels were filled in the constructor before this code resumed after
                    // the request.
                    latest.homeName = homeTeamName.Text;
                    latest.awayName = awayTeamName.Text;

                    // For whole-number scores the two checks are complementary, so exactly one of
                    // them sets goalYes: both sides scoring gives KG_VAR and anything else gives
                    // KG_YOK.
                    if (latest.AFTResult > 0 && latest.HFTResult > 0)
                    {
                        latest.goalYes = AppResources.KG_VAR;
                    }
                    if (latest.AFTResult < 1 || latest.HFTResult < 1)
                    {
                        latest.goalYes = AppResources.KG_YOK;
                    }
                    // Also complementary: a predicted total of 3 or more, such as 2-1, gives the
                    // over label, and a total of 0 to 2 gives the under label.
                    if ((latest.AFTResult + latest.HFTResult) > 2)
                    {
                        latest.underOver = AppResources._2_5_USTU;
                    }
                    if ((latest.AFTResult + latest.HFTResult) < 3)
                    {
                        latest.underOver = AppResources._2_5_ALTI;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Cleared on every outcome so that the held clock can finish and show either the
                // results or the alert.
                IsBusy = false;
            }
        }

        private void simulationmaintap_Clicked(object sender, EventArgs e)
        {
            // Returns to the previous page; the returned task is not awaited.
            Navigation.PopAsync();
        }
    }
}
