/*
 * Shows one soccer match on a page. The constructor gives each list its row and group-header
 * templates. ExecuteEventSummaryCommand fetches the match summary over HTTP, keeps the team ids
 * and names in fields, fills the header labels and then awaits the line-up load. The event
 * handlers size lists to fit their rows, reload the summary on focus, and show or hide the live
 * tracker. Tap handlers open a player, match or team page built from the tapped row's binding
 * context.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.Resources;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static jalraren.Models.CustomTeamFormationModel;

namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        string eventId;
        string homeTeamId;
        string homeTeamName;
        string awayTeamId;
        string awayTeamName;
        string IsIddaaLive;
        string IddaaCodes;
        string IddaaType;
        string timerstate = "";
        bool lmtIsVisible = true;
        /// <summary>
        /// TeamGroupedList and TeamGroupedList2 hold grouped line-up rows, and the two substitute
        /// lists hold grouped bench rows.
        /// </summary>
        ObservableCollection<CustomTeamFormationGrouped> TeamGroupedList = new ObservableCollection<CustomTeamFormationGrouped>();
        ObservableCollection<CustomTeamFormationGrouped> TeamGroupedList2 = new ObservableCollection<CustomTeamFormationGrouped>();
        ObservableCollection<CustomTeamFormationGrouped> TeamSubstituteGroupedList = new ObservableCollection<CustomTeamFormationGrouped>();
        ObservableCollection<CustomTeamFormationGrouped> TeamSubstituteGroupedList2 = new ObservableCollection<CustomTeamFormationGrouped>();

        /// <summary>
        /// Loads the XAML and gives each list its row template.
        /// </summary>
        public CouruselViewTest()
        {
            InitializeComponent();
            // Each template object gets this page as its root; lstTeam and lstH2h use the same
            // group header template type.
            lstTeam.GroupHeaderTemplate = new DataTemplate(new GroupHeaderTemplate { root = this }.LoadDataTemplate);
            lstTeam.ItemTemplate = new DataTemplate(new PlayerRowTemplate { root = this }.LoadDataTemplate);
            lstTeamSubstitute.GroupHeaderTemplate = new DataTemplate(CreateSubstitutesHeaderCell);
            lstTeamSubstitute.ItemTemplate = new DataTemplate(CreatePlayerCell);
            lststatistics.ItemTemplate = CreateStatTemplate();
            lstTimeline.ItemTemplate = LoadDataTemplate();
            lstH2h.GroupHeaderTemplate = new DataTemplate(new GroupHeaderTemplate { root = this }.LoadDataTemplate);
            lstH2h.ItemTemplate = LoadH2hTemplate();
            lstPuan.ItemTemplate = new DataTemplate(new StandingsRow { root = this }.LoadDataTemplate);
        }

        /// <summary>
        /// Loads the match summary: team ids and names for the line-ups, the header, then the
        /// line-ups themselves.
        /// </summary>
        public async Task ExecuteEventSummaryCommand(string eventId)
        {
            // Any exception, whether network, JSON or a missing competitor, is swallowed, so the
            // labels keep whatever they showed before.
            try
            {
                // A new HttpClient is created on every call.
                HttpClient client = new HttpClient();
                // Only the language part of the culture name goes into the URL, so "en-US" becomes
                // "en".
                string lang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var summary = JsonConvert.DeserializeObject<SoccerEventSummaryModel.RootSoccerEvent>(await client.GetStringAsync("https://api.sportsdata.example/api/SoccerV2/EventSummary/" + lang + "?EventId=" + eventId));
                // With no summary or no Value, nothing is changed and the line-ups are not loaded.
                if (summary != null && summary.Value != null)
                {
                    // Competitor 0 is taken as home and competitor 1 as away. Only the text after
                    // the last colon is kept, so "sr:competitor:123" becomes "123"; an id with no
                    // colon is kept whole.
                    homeTeamId = summary.Value.sport_event.competitors[0].id.Split(':').Last();
                    awayTeamId = summary.Value.sport_event.competitors[1].id.Split(':').Last();
                    homeTeamName = summary.Value.sport_event.competitors[0].name;
                    awayTeamName = summary.Value.sport_event.competitors[1].name;
                    lblhomeTeamName.Text = homeTeamName;
                    lblawayTeamName.Text = awayTeamName;
                    // Home score 2 and away score 1 show as "2-1".
                    lblMainScore.Text = summary.Value.sport_event_status.home_score + "-" + summary.Value.sport_event_status.away_score;
                    lblState.Text = summary.Value.sport_event_status.match_status;
                    lblSeasonLeague.Text = summary.Value.sport_event.sport_event_context.season.name;
                    // This runs only after the team fields are set, so the line-up load sees this
                    // match's ids and names.
                    await ExecuteEventLineUpCommand(eventId);
                }
            }
            catch (Exception)
            {
            }
        }

        void HaveToResizeListViewMatchDetail(object sender, EventArgs e)
        {
            // Every row is as tall as the row that changed size, plus the 5-unit padding above and below.
            if (lstMatchDetail.ItemsSource is System.Collections.IList rows)
            {
                // With 4 rows and a sender 40 units tall, the list asks for 4 × 50 = 200.
                lstMatchDetail.HeightRequest = rows.Count * (((View)sender).Height + 10);
            }
        }

        void HaveToRefreshTimelines(object sender, FocusEventArgs e)
        {
            // The reload is started but not awaited; its own try block catches failures.
            _ = ExecuteEventSummaryCommand(eventId);
        }

        void HaveToResizeTimelineListView(object sender, EventArgs e)
        {
            // The timeline rows are 50 units tall.
            if (lstTimeline.ItemsSource is System.Collections.IList rows)
            {
                // With 6 rows, the list asks for 300.
                lstTimeline.HeightRequest = rows.Count * 50;
            }
        }

        /// <summary>
        /// Starts or pauses the live match tracker.
        /// </summary>
        void sclmtSoccerTapped(object sender, EventArgs e)
        {
            // The tracker starts visible, so the first tap hides it and shows the play icon with
            // the start text.
            lmtIsVisible = !lmtIsVisible;
            lblLmtText.Text = lmtIsVisible ? AppResources.DURDUR : AppResources.BASLAT;
            lmtImage.Source = lmtIsVisible ? "lmtpause.png" : "lmtplay.png";
            lmtSoccer.IsVisible = lmtIsVisible;
        }

        async void lstTimelineTap_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTimelineModel)((BindableObject)sender).BindingContext;
            // A timeline row with no player id does nothing when tapped.
            if (!string.IsNullOrEmpty(row.playerId))
            {
                await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
            }
        }

        async void lstTeamTab_Tapped(object sender, EventArgs e)
        {
            // The row's binding context must be a CustomTeamFormation, or the cast throws.
            var row = (CustomTeamFormation)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        async void lstTeamTab2_Tapped(object sender, EventArgs e)
        {
            var row = (CustomTeamFormation)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new PlayerCaouruselPage(row.playerId, row.playerName));
        }

        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            var row = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            // Opens a new match page for the tapped head-to-head event, with empty strings for the
            // other text arguments, "SOCCER" as the sport and false.
            await Navigation.PushAsync(new NewCouruselViewTest(row.eventId, "", "", "", "SOCCER", "", false));
        }

        async void standingTeamDetail_Tapped(object sender, EventArgs e)
        {
            var row = (SeasonTables.BasicSeasonTableLast)((BindableObject)sender).BindingContext;
            // Opens the team page with the standings row's id and team name, an empty string and
            // "0".
            await Navigation.PushAsync(new TeamCaouruselPage(row.id, row.Team, "", "0"));
        }
    }
}
