/*
 * Shows a simulated basketball match: the constructor starts a countdown clock and, without
 * awaiting them, launches a server-time fetch and a head-to-head query. The query averages the
 * four period scores over past meetings into lastmodel and toggles the page's IsBusy while it
 * runs. The timer callback reads IsBusy to hold the clock near the end until the query finishes.
 * When the clock runs out, the callback shows the results from lastmodel, or an alert if none were
 * produced.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class BasketballSimulationAnimation : ContentPage
    {
        /// <summary>
        /// Assigned only by the parameterless constructor.
        /// </summary>
        private SimulateAnimationViewModel viewModel;
        /// <summary>
        /// Written by ExecuteSimulationCommand and read by the timer callback when the clock ends.
        /// </summary>
        private BasketballSimulationModel.latestBSimulationModel lastmodel = new BasketballSimulationModel.latestBSimulationModel();

        /// <summary>
        /// Binds a view model built from an empty match. It starts no timer and no request.
        /// </summary>
        public BasketballSimulationAnimation()
        {
            InitializeComponent();
            Title = AppResources.SIMULASYON;
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            var match = new BasicMatchItem { HomeTeam = "", AwayTeam = "" };
            viewModel = new SimulateAnimationViewModel(match);
            BindingContext = viewModel;
        }

        /// <summary>
        /// homeId and awayId must have at least three ':'-separated parts. The third part is the
        /// team id used for the query and the logo, so "a:b:123" gives "123", and fewer parts
        /// throw.
        /// </summary>
        public BasketballSimulationAnimation(string homeId, string awayId, string homeTeamN, string awayteamN, string seasonId)
        {
            InitializeComponent();
            string[] homeParts = homeId.Split(':');
            string[] awayParts = awayId.Split(':');
            lastmodel = new BasketballSimulationModel.latestBSimulationModel();
            // Not awaited, so the date label updates whenever the response arrives. Its exceptions
            // are handled inside.
            GetDate();

            // The timer takes 80 off per 100 ms tick, so 3200 gives 40 ticks, about 4 seconds,
            // showing minutes 1' to 40', and 3840 gives 48.
            int duration = 3200;
            if (!string.IsNullOrWhiteSpace(seasonId))
            {
                // These four season ids get the longer 48-tick run.
                if (seasonId == "79153" || seasonId == "79175" || seasonId == "85502" || seasonId == "87230")
                {
                    duration = 3840;
                }
            }

            // The timer starts before the data request; its clock holds at the last minute until
            // the request has ended.
            RunTimer(duration, 0);
            // Not awaited. It sets IsBusy synchronously before its first await, so the timer's
            // first tick 100 ms later already sees it busy.
            ExecuteSimulationCommand(homeParts[2], awayParts[2]);
            homeTeamLogo.Source = "https://images.sportsim.example/images/Basketball/Teams/" + homeParts[2] + ".png";
            awayTeamLogo.Source = "https://images.sportsim.example/images/Basketball/Teams/" + awayParts[2] + ".png";
            homeTeamName.Text = homeTeamN;
            awayTeamName.Text = awayteamN;
        }

        /// <summary>
        /// Shows the server's time string with its quotes stripped, provided DateTime.TryParse
        /// accepts it. The raw text is displayed, not the parsed value. Otherwise, or on any
        /// exception, it shows local time as dd.MM.yyyy HH:mm. " TSI" is appended in every case.
        /// </summary>
        private async Task GetDate()
        {
            try
            {
                var client = new HttpClient();
                string date = await client.GetStringAsync("https://api.sportsim.example/api/Helper/GetDateTime");
                if (!string.IsNullOrWhiteSpace(date))
                {
                    date = date.Replace("\"", "");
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
        /// Sums each team's period scores over all last meetings, then divides by the meeting count
        /// with integer division. Any exception leaves lastmodel.underOver null, which the timer
        /// turns into an alert.
        /// </summary>
        private async Task ExecuteSimulationCommand(string hometeam, string awayteam)
        {
            IsBusy = true;
            int? HFTResult = 0;
            int? AFTResult = 0;
            int? HFPResult = 0;
            int? AFPResult = 0;
            int? HSPResult = 0;
            int? ASPResult = 0;
            int? HTPResult = 0;
            int? ATPresult = 0;
            int? HFORPresult = 0;
            int? AFORPresult = 0;
            try
            {
                var client = new HttpClient();
                // Keeps only the language part of the UI culture, so "tr-TR" becomes "tr".
                string language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                string json = await client.GetStringAsync("https://api.sportsim.example/api/BasketballV2/SimulationQuery/" + language + "?fTeam=" + hometeam + "&tTeam=" + awayteam);
                var result = JsonConvert.DeserializeObject<BasketballSimulationModel.RootBasketballSimulation>(json);
                // A null result leaves lastmodel untouched, so the timer later shows the error
                // alert.
                if (result != null)
                {
                    int count = 0;
                    foreach (var meeting in result.Value.last_meetings)
                    {
                        count++;
                        string[] firstIds = meeting.sport_event.competitors[0].id.Split(':');
                        string[] secondIds = meeting.sport_event.competitors[1].id.Split(':');

                        if (hometeam == firstIds[2])
                            HFTResult += meeting.sport_event_status.home_score;
                        if (awayteam == firstIds[2])
                            AFTResult += meeting.sport_event_status.away_score;
                        if (hometeam == secondIds[2])
                            HFTResult += meeting.sport_event_status.home_score;
                        if (awayteam == secondIds[2])
                            AFTResult += meeting.sport_event_status.away_score;

                        // Reads exactly four periods. A meeting with fewer than four period scores
                        // throws, and the catch then skips the whole result.
                        for (int period = 0; period < 4; period++)
                        {
                            var score = meeting.sport_event_status.period_scores[period];
                            // A meeting the simulated home team played away is read from its side.
                            if (hometeam == secondIds[2])
                                score = new BasketballSimulationModel.Period { home_score = score.away_score, away_score = score.home_score };
                            switch (period)
                            {
                                case 0:
                                    HFPResult += score.home_score;
                                    AFPResult += score.away_score;
                                    break;
                                case 1:
                                    HSPResult += score.home_score;
                                    ASPResult += score.away_score;
                                    break;
                                case 2:
                                    HTPResult += score.home_score;
                                    ATPresult += score.away_score;
                                    break;
                                case 3:
                                    HFORPresult += score.home_score;
                                    AFORPresult += score.away_score;
                                    break;
                            }
                        }
                    }

                    lastmodel.homeName = "TEAM1";
                    lastmodel.awayName = "TEAM2";
                    // Each period average is truncated before summing. With count 2 and home
                    // period sums 45, 41, 50 and 39, this gives 22+20+25+19 = 86. An empty meeting
                    // list leaves count at 0, so the division throws DivideByZeroException and no
                    // result is stored.
                    lastmodel.HFTResult = Convert.ToInt32(HFPResult / count) + Convert.ToInt32(HSPResult / count) + Convert.ToInt32(HTPResult / count) + Convert.ToInt32(HFORPresult / count);
                    lastmodel.AFTResult = Convert.ToInt32(AFPResult / count) + Convert.ToInt32(ASPResult / count) + Convert.ToInt32(ATPresult / count) + Convert.ToInt32(AFORPresult / count);
                    lastmodel.HFPResult = HFPResult / count;
                    lastmodel.AFPResult = AFPResult / count;
                    lastmodel.HSPResult = HSPResult / count;
                    lastmodel.ASPResult = ASPResult / count;
                    lastmodel.HTPResult = HTPResult / count;
                    lastmodel.ATPresult = ATPresult / count;
                    lastmodel.HFORPresult = HFORPresult / count;
                    lastmodel.AFORPresult = AFORPresult / count;

                    // Divides the summed total once, so it can exceed the sum of truncated period
                    // averages. The same sums give 175/2 = 87, not 86.
                    int? homeAverage = (HFPResult + HSPResult + HTPResult + HFORPresult) / count;
                    int? awayAverage = (AFPResult + ASPResult + ATPresult + AFORPresult) / count;
                    // For example, averages 87 and 80 give "162". The timer then appends the
                    // over/under resource text, or ".5" for Arabic.
                    lastmodel.underOver = (homeAverage + awayAverage - 5).ToString();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleared even after a failure, so the held timer can always finish.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Every 100 ms, takes 80 off time and bumps the displayed minute counter stay. The checks
        /// compare exactly, so time must be a multiple of 80 or the clock never ends.
        /// </summary>
        private void RunTimer(double time, double stay)
        {
            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                // Holds at the last minute while the query runs. Returning true keeps the timer
                // alive without advancing.
                if (time == 80 && IsBusy)
                    return true;
                stay++;
                time -= 80;
                abcTimer.Text = string.Format("{0}", stay.ToString() + "'");
                // Final tick: the label switches to the completed text, and returning false stops
                // the timer.
                if (time == 0)
                {
                    abcTimer.Text = AppResources.TAMAMLANDI;
                    animationBview.IsVisible = false;
                    // Resolves the platform's IAudio implementation through DependencyService to
                    // play the end sound.
                    DependencyService.Get<IAudio>().PlayAudioFile("fishioring.mp3");
                    // underOver is set last on success, so without it there is no result to show.
                    if (lastmodel.underOver == null)
                    {
                        DisplayAlert(AppResources.UYARI, AppResources.MAC_TAHMINI_HATA, AppResources.TAMAM);
                        return false;
                    }
                    matchResult.Text = lastmodel.HFTResult.ToString() + " - " + lastmodel.AFTResult.ToString();
                    underOverT.Text = lastmodel.underOver + AppResources._0_5_USTU;
                    // For ar-SA the resource text comes first and ".5" is attached to the number,
                    // for example "162.5".
                    if (CultureInfo.CurrentUICulture.Name == "ar-SA")
                    {
                        underOverT.Text = AppResources._0_5_USTU + " " + lastmodel.underOver + ".5";
                    }
                    firstPHLabel.Text = lastmodel.HFPResult.ToString();
                    firstPTextLabel.Text = AppResources._1_PERİOD;
                    firstPALabel.Text = lastmodel.AFPResult.ToString();
                    secondPHLabel.Text = lastmodel.HSPResult.ToString();
                    secondPTextLabel.Text = AppResources._2_PERİOD;
                    secondPALabel.Text = lastmodel.ASPResult.ToString();
                    thirthPHLabel.Text = lastmodel.HTPResult.ToString();
                    thirthPTextLabel.Text = AppResources._3_PERİOD;
                    thirthPALabel.Text = lastmodel.ATPresult.ToString();
                    fourthPHLabel.Text = lastmodel.HFORPresult.ToString();
                    fourthPTextLabel.Text = AppResources._4_PERİOD;
                    fourthPALabel.Text = lastmodel.AFORPresult.ToString();
                    return false;
                }
                return true;
            });
        }

        /// <summary>
        /// Pops this page off the navigation stack.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
