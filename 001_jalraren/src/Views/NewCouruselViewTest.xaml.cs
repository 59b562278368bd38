using jalraren.Models;
using static jalraren.Models.FunFactModel;
using jalraren.Resources;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        string eventId;
        string seasonId;
        string groupId = "0";
        string status;
        string statistics;
        string IddaaCodes;
        string IddaaType;
        string IsIddaaLive;
        bool lmtIsVisible;
        Grid view;
        bool iddaaSelected;
        double scrollX;
        Button lastbtn;

        /// <summary>
        /// Every caller passes the event as "sr:sport_event:N"; only N is kept, since GetFunFact
        /// sends it bare and GetPrediction adds the prefix back. iddaaType is "SOCCER" or the
        /// caller's odds type; iddaaOpen opens the odds tab first.
        /// </summary>
        public NewCouruselViewTest(string eventId, string status, string statistics, string iddaaCode, string iddaaType, string isIddaaLive, bool iddaaOpen)
        {
            InitializeComponent();
            this.eventId = eventId.Split(':').Last();
            this.status = status;
            this.statistics = statistics;
            IddaaCodes = iddaaCode;
            IddaaType = iddaaType;
            IsIddaaLive = isIddaaLive;

            lstMatchDetail.ItemTemplate = CreateMenuItemTemplate();
            lstTimeline.ItemTemplate = (DataTemplate)LoadDataTemplate();
            lstTeam.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstTeam.ItemTemplate = new DataTemplate(new vs { root = this }.LoadDataTemplate);
            lstTeamSubstitute.GroupHeaderTemplate = CreateSubstitutesHeaderTemplate();
            lstTeamSubstitute.ItemTemplate = new DataTemplate(CreatePlayerCell);
            lststatistics.ItemTemplate = new DataTemplate(CreateStatisticCell);
            lstH2h.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstH2h.ItemTemplate = new DataTemplate(new vz { root = this }.LoadDataTemplate);
            lstStanding.ItemTemplate = CreateStandingItemTemplate();
            lstStandingColor.ItemTemplate = CreateStatusItemTemplate();
            lstMissingPlayers.ItemTemplate = CreateNameTeamTemplate();
            FunFactList.ItemTemplate = CreateStatementTemplate();
            lstForum.ItemTemplate = new DataTemplate(new wc().LoadDataTemplate);

            Button_Clicked(detaybtn, EventArgs.Empty);
            // Without an iddaa code the odds tab is taken out of the strip.
            if (string.IsNullOrEmpty(IddaaCodes))
            {
                RemoveTabButton(iddaafrm);
            }
            else
            {
                LoadIddaaPage();
                if (iddaaOpen)
                {
                    Button_Clicked(iddaabtn, EventArgs.Empty);
                }
            }
            GetFunFact();
        }

        /// <summary>
        /// Shared by every tab button: the tapped tab's frame is highlighted and only its panel in
        /// grid is shown. The odds panel (view) exists once LoadIddaaPage has run.
        /// </summary>
        void Button_Clicked(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            foreach (View frm in btnlayout.Children)
            {
                frm.BackgroundColor = Color.Transparent;
            }
            ((View)btn.Parent).BackgroundColor = Color.DarkGoldenrod;
            lastbtn = btn;
            detaytab.IsVisible = btn == detaybtn;
            istatistiktab.IsVisible = btn == istatistikbtn;
            kadrotab.IsVisible = btn == kadrobtn;
            puantab.IsVisible = btn == puanbtn;
            karsilastirmatab.IsVisible = btn == karsilastirmabtn;
            forumtab.IsVisible = btn == forumbtn;
            if (view != null)
            {
                view.IsVisible = btn == iddaabtn;
            }
        }

        /// <summary>
        /// Starts or pauses the live match tracker.
        /// </summary>
        void sclmtSoccerTapped(object sender, EventArgs e)
        {
            lmtIsVisible = !lmtIsVisible;
            lblLmtText.Text = lmtIsVisible ? AppResources.DURDUR : AppResources.BASLAT;
            lmtImage.Source = lmtIsVisible ? "lmtpause.png" : "lmtplay.png";
            lmtSoccer.IsVisible = lmtIsVisible;
        }

        /// <summary>
        /// A timeline row that names a player opens that player's profile.
        /// </summary>
        async void lstTimelineTap_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTimelineModel)((BindableObject)sender).BindingContext;
            if (!string.IsNullOrEmpty(row.playerId))
            {
                await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
            }
        }

        /// <summary>
        /// A starter row opens the player's profile.
        /// </summary>
        async void lstTeamTab_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTeamFormationModel.CustomTeamFormation)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        /// <summary>
        /// A substitute row opens the player's profile.
        /// </summary>
        async void lstTeamTab2_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTeamFormationModel.CustomTeamFormation)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        /// <summary>
        /// A head-to-head row opens that earlier meeting.
        /// </summary>
        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            var row = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new NewCouruselViewTest(row.eventId, "", "", "", "SOCCER", "", false));
        }

        /// <summary>
        /// A missing-player row opens the player's profile.
        /// </summary>
        async void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            var row = (MissingPlayerModel.PlayerTeam)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.Id, row.Name));
        }

        /// <summary>
        /// async void, so failures cannot reach the caller; any exception is swallowed and the page
        /// stays as it was.
        /// </summary>
        private async void GetFunFact()
        {

            try
            {
                HttpClient http = new HttpClient();
                // Only the language part of the culture name is sent, so "tr-TR" becomes "tr"; a
                // name without a hyphen is sent whole.
                string language = System.Globalization.CultureInfo.CurrentUICulture.Name.ToString().Split('-')[0];
                var getFunFact = JsonConvert.DeserializeObject<RootFunFact>(await http.GetStringAsync("https://api.example/api/FunFactV2/SoccerEventFunFacts/" + language + "?EventId=" + eventId));

                if (getFunFact != null && getFunFact.Value != null && getFunFact.Value.Facts != null && getFunFact.Value.Facts.Count > 0)
                {
                    teamAdversites.IsVisible = false;
                    FunFactlyt.IsVisible = true;
                    // This flips the live-match toggle rather than setting it, so each successful
                    // fetch alternates the button text, icon and lmtSoccer visibility between
                    // running and paused.
                    lmtIsVisible = !lmtIsVisible;

                    lblLmtText.Text = lmtIsVisible ? AppResources.DURDUR : AppResources.BASLAT;
                    lmtImage.Source = lmtIsVisible ? "lmtpause.png" : "lmtplay.png";
                    lmtSoccer.IsVisible = lmtIsVisible;

                    FunFactList.ItemsSource = getFunFact.Value.Facts;
                }
            }
            catch (Exception)
            {


            }

        }
        private async void GetPrediction()
        {


            try
            {
                var phonewidth = Application.Current.MainPage.Width;

                HttpClient http = new HttpClient();
                string language = System.Globalization.CultureInfo.CurrentUICulture.Name.ToString().Split('-')[0];
                var estimate = JsonConvert.DeserializeObject<RootEstimate>(await http.GetStringAsync("https://api.example/api/SoccerV2/SeasonProbability/" + language + "?season=" + seasonId));


                if (estimate != null)
                {
                    if (estimate.Value.SportEventProbabilities.Count > 0)
                    {
                        var eeventid = "sr:sport_event:" + eventId;
                        // The service prefixes event ids with "sr:sport_event:", so the bare
                        // eventId must be given that prefix before matching; if no event matches,
                        // the banner branch runs.
                        var eventses = estimate.Value.SportEventProbabilities.FirstOrDefault(x => x.SportEvent.Id == eeventid);
                        if (eventses != null)
                        {
                            // Outcomes are read by position: index 0 is home (label 1), 1 is away
                            // (label 2), 2 is draw (label 0). Fewer than three outcomes or two
                            // competitors throws, and the catch shows the banner. Each bar width
                            // is probability percent of the page width less 10, so 40 on a
                            // 360-wide page gives 0.4 * 350 = 140.
                            var estimateout = new EstimateUI
                            {
                                HomeName = eventses.SportEvent.Competitors[0].Name,
                                AwayName = eventses.SportEvent.Competitors[1].Name,
                                Time = eventses.SportEvent.StartTime.ToString("dd/MM/yy"),
                                HomeEstimate = eventses.Markets[0].Outcomes[0].Probability / 100d * (phonewidth - 10d),
                                AwayEstimate = eventses.Markets[0].Outcomes[1].Probability / 100d * (phonewidth - 10d),
                                DrawEstimate = eventses.Markets[0].Outcomes[2].Probability / 100d * (phonewidth - 10d),
                                HomeEstimateT = AppResources.MS_MAC_SONUCU + "1: %" + eventses.Markets[0].Outcomes[0].Probability.ToString(),
                                AwayEstimateT = AppResources.MS_MAC_SONUCU + "2: %" + eventses.Markets[0].Outcomes[1].Probability.ToString(),
                                DrawEstimateT = AppResources.MS_MAC_SONUCU + "0: %" + eventses.Markets[0].Outcomes[2].Probability.ToString()
                            };
                            Prediction.BindingContext = estimateout;
                            teamAdversites.IsVisible = false;
                            Prediction.IsVisible = true;

                        }
                        else
                        {


                            teamAdversites.IsVisible = true;
                            istatistikhatabanner.IsVisible = true;
                        }
                    }
                    else
                    {

                        teamAdversites.IsVisible = true;
                        istatistikhatabanner.IsVisible = true;

                    }
                }
                else
                {

                    teamAdversites.IsVisible = true;
                    istatistikhatabanner.IsVisible = true;

                }
            }
            catch (Exception)
            {

                // Any failure, including a missing Value or a bad index, falls back to the
                // no-statistics banner.
                teamAdversites.IsVisible = true;
                istatistikhatabanner.IsVisible = true;

            }

        }
    }
}
