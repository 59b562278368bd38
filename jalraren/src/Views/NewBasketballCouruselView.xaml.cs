/*
 * A basketball match page with a scrolling strip of tab buttons (btnlayout inside scrollbar) above
 * one content panel per tab. The constructor sets the list templates, attaches a loader to each
 * tab button, takes the odds tab out of the strip when there is no iddaaCode, prepares a SignalR
 * proxy, loads the match summary and starts two timers. Button_Clicked picks which panel is
 * visible by reading the tapped button's Text, and each tab's own Clicked handler reloads that
 * tab's data and its ad banner for eventId. The odds tab follows its own path: iddaafrm_Tapped
 * fills iddaaframe and scrolls the strip, sharing scrollX, drawerrun and iddaaSelected with the
 * one-second timer in Handle_Loaded.
 */
using jalraren.Helper;
using jalraren.Models;
using jalraren.Services;
using jalraren.ViewModels;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewBasketballCouruselView : ContentPage
    {
        /// <summary>
        /// Four TimeSpan bindable properties, each starting at TimeSpan.Zero. Each is registered
        /// under the name of its StopwatchValue… wrapper property, so bindings must use those
        /// wrapper names.
        /// </summary>
        public static readonly BindableProperty StopwatchValueProperty_ElapsedTime = BindableProperty.Create(nameof(StopwatchValue), typeof(TimeSpan), typeof(NewBasketballCouruselView), TimeSpan.Zero);
        public static readonly BindableProperty StopwatchValueProperty_Leading = BindableProperty.Create(nameof(StopwatchValue1), typeof(TimeSpan), typeof(NewBasketballCouruselView), TimeSpan.Zero);
        public static readonly BindableProperty StopwatchValueProperty_Trailing = BindableProperty.Create(nameof(StopwatchValue2), typeof(TimeSpan), typeof(NewBasketballCouruselView), TimeSpan.Zero);
        public static readonly BindableProperty StopwatchValueProperty_Mark = BindableProperty.Create(nameof(StopwatchValue3), typeof(TimeSpan), typeof(NewBasketballCouruselView), TimeSpan.Zero);

        /// <summary>
        /// The "sr:sport_event:N" key that every Execute…Command call and the live-summary callback
        /// pass on; it is set only in the constructor.
        /// </summary>
        string eventId;
        // "" until a live timer runs ("running"); the summary checks it before starting one.
        string timerstate = "";
        string matchStatus;
        string homeTeamId;
        string awayTeamId;
        string homeTeamName;
        string awayTeamName;
        string seasonId;
        string groupIdt;
        string secim;
        string Mac;
        string sehir;
        string istatistikAds;
        string skorAds;
        string puanAds;
        bool first = true;
        bool forumasFirst;
        // 1 shows the home team's box score, 2 the away team's.
        int selectedTeam = 1;
        /// <summary>
        /// These collections stay the same instances for the page's whole life. Lists bound to them
        /// pick up changes in place, and the box score swaps its ItemsSource between
        /// customPlayerSModelh and customPlayerSModela.
        /// </summary>
        ObservableCollection<BasicPeriodClass> basicPeriod = new ObservableCollection<BasicPeriodClass>();
        ObservableCollection<CustomMatchDetailModel> myLastMatchDetail = new ObservableCollection<CustomMatchDetailModel>();
        ObservableCollection<CustomStatisticModel> customStatistics = new ObservableCollection<CustomStatisticModel>();
        ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel> customPlayerSModelh = new ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel>();
        ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel> customPlayerSModela = new ObservableCollection<BasketballPlayerStatisticModel.CustomBPlayerModel>();
        ObservableCollection<ForumMessage> forumMessages = new ObservableCollection<ForumMessage>();
        /// <summary>
        /// A single recognizer reference shared by the statistics, score and standings banners; see
        /// istatistikbtn_Clicked for how it is replaced.
        /// </summary>
        IGestureRecognizer MultiImageClickGestureRecog;
        /// <summary>
        /// Created in the constructor but started only by imgrefresh_Clicked; no live pushes arrive
        /// until then.
        /// </summary>
        HubConnection hubNotify;

        /// <summary>
        /// The match centre of one basketball match. eventId is "sr:sport_event:N"; without an
        /// iddaaCode the odds tab is taken out of the strip.
        /// </summary>
        public NewBasketballCouruselView(string eventId, string status, string statistics, string iddaaCode, string sport, string isIddaaLive, bool iddaaOpen)
        {
            // InitializeComponent must run first, because every named control used below comes
            // from the XAML.
            InitializeComponent();
            this.eventId = eventId;
            matchStatus = status;

            // Templates are set before the first summary load so that rows added to the lists have
            // a layout when they appear.
            lstPeriodScores.ItemTemplate = new DataTemplate(CreateBasketballPeriodCell);
            lstMatchDetail.ItemTemplate = CreateListItemTemplate();
            lstTeamStatistic.ItemTemplate = CreateStatisticTemplate();
            lstTeamStatic.ItemTemplate = new DataTemplate(new PlayerStatsRow().LoadDataTemplate);
            // The standings row builders get the page through root, so rows they create can reach
            // back into this page.
            lstStanding.ItemTemplate = new DataTemplate(new StandingRow { root = this }.LoadDataTemplate);
            lstStandingColor.ItemTemplate = new DataTemplate(new StatusCellTemplate { root = this }.LoadDataTemplate);
            lstH2h.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstH2h.ItemTemplate = new DataTemplate(CreateMatchResultCell);
            NewcourusellistView.ItemsSource = forumMessages;

            // Button_Clicked switches the panels; these load the tab's data.
            detaybtn.Clicked += detaybtn_Clicked;
            istatistikbtn.Clicked += istatistikbtn_Clicked;
            skorbtn.Clicked += skorbtn_Clicked;
            puanbtn.Clicked += puanbtn_Clicked;
            karsilastirmabtn.Clicked += karsilastirmabtn_Clicked;
            forumbtn.Clicked += forumbtn_Clicked;

            // A null or empty iddaaCode removes the odds frame from the strip and shrinks the
            // strip's width to match.
            if (string.IsNullOrEmpty(iddaaCode))
            {
                RemoveTabFrame(iddaafrm);
            }

            // A pushed live summary reloads the match; the refresh button starts the connection.
            hubNotify = new HubConnection("https://api.matchcenter.example/signalr/hubs");
            // The push payload is ignored; any pushLiveSummaries message reloads this match's
            // summary on the UI thread, since the hub callback does not run on it.
            hubNotify.CreateHubProxy("LiveSummaries").On<string>("pushLiveSummaries", response => Device.BeginInvokeOnMainThread(() => ExecuteEventSummaryCommand(this.eventId)));

            // The first load runs at once; the 45-second timer started by Handle_Loaded_1 repeats
            // it afterwards.
            ExecuteEventSummaryCommand(eventId);
            // Both calls start timers right away rather than waiting for a Loaded event from the
            // page.
            Handle_Loaded(this, EventArgs.Empty);
            Handle_Loaded_1(this, EventArgs.Empty);
        }

        /// <summary>
        /// Callback for the 45-second timer. Device.StartTimer keeps calling it while it returns
        /// true.
        /// </summary>
        private bool cou()
        {
            // A timerstate of "run" or "running" returns false, and the timer stops for good. Any
            // other value reloads the summary and keeps the timer alive. Example: "" reloads every
            // 45 s; once a summary load sets "running", the next tick ends the timer.
            if (timerstate == "run" | timerstate == "running")
            {
                return false;
            }
            else
            {

                ExecuteEventSummaryCommand(eventId);
                return true;
            }
        }

        async void UygulamaKapattik(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Each click calls Start on the same connection, and the returned task is not awaited.
        /// </summary>
        void imgrefresh_Clicked(System.Object sender, System.EventArgs e)
        {
            hubNotify.Start();
        }

        /// <summary>
        /// Shows the match pop-up; ScrollingMatchStats_ScrollChanged keeps it placed under the
        /// current scroll offset.
        /// </summary>
        private void openPopUp(object sender, EventArgs eventArgs)
        {
            try
            {
                matchPopUp.IsVisible = true;
            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }

        }

        /// <summary>
        /// Moves the pop-up down with the scroll view, so that its top margin sits 10 units below
        /// ScrollY. Example: ScrollY 300 gives a top margin of 310.
        /// </summary>
        void ScrollingMatchStats_ScrollChanged(System.Object sender, Xamarin.Forms.ScrolledEventArgs e)
        {

            try
            {
                if (matchPopUp.Margin.Top != e.ScrollY - 10)
                {
                    matchPopUp.Margin = new Thickness(0, e.ScrollY + 10, 0, 0);

                }
            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }
        }

        /// <summary>
        /// Loads the details tab: the live-tracker text is cleared, the preview image is restarted,
        /// and then the live-tracker data and the match survey are requested.
        /// </summary>
        async void detaybtn_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                lblLmtText.Text = "";
                // Setting Source to "" and, after a short pause, back to the file name gives the
                // image a real change of value. Assigning the same source twice in a row would not
                // make it load again.
                livegif.Source = "";
                await Task.Delay(50);
                livegif.Source = "preview.gif";
                ExecuteLmtDataCommand(eventId);
                ExecuteSurveyMatchCommand(eventId);
            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }
        }
        async void forumbtn_Clicked(System.Object sender, System.EventArgs e)
        {



        }

        /// <summary>
        /// Loads the statistics tab and then shows or hides its ad banner depending on
        /// istatistikAds.
        /// </summary>
        async void istatistikbtn_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                istatistikerrorbanner.Source = "";
                await Task.Delay(50);
                istatistikerrorbanner.Source = "aciklama.gif";
                // The data request is not awaited, so the banner code below runs straight after it
                // is issued.
                ExecuteStatisticsMatchCommand(eventId);

                // A null or empty istatistikAds hides the banner; any other value fills the banner
                // and makes it tappable.
                if (!String.IsNullOrEmpty(istatistikAds))
                {
                    istatistikerrorbanner.SetsValue(istatistikAds);

                    // One shared recognizer field serves all three banners, so the banner being
                    // set up here drops every recognizer an earlier visit left on it.
                    if (MultiImageClickGestureRecog != null)
                    {
                        istatistikerrorbanner.GestureRecognizers.Clear();
                        MultiImageClickGestureRecog = null;
                    }
                    // A new recognizer goes on every visit. Its tap opens App_Constants.WEB_URL
                    // joined to the banner's AutomationId, read at tap time rather than at setup.
                    MultiImageClickGestureRecog = new TapGestureRecognizer();
                    ((TapGestureRecognizer)MultiImageClickGestureRecog).Tapped += (s, r) =>
                    {
                        Device.OpenUri(new Uri(App_Constants.WEB_URL + istatistikerrorbanner.AutomationId));
                    };
                    istatistikerrorbanner.GestureRecognizers.Add(MultiImageClickGestureRecog);
                    istatistikerrorbanner.IsVisible = true;
                }
                else
                {
                    istatistikerrorbanner.IsVisible = false;
                }




            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }
        }

        /// <summary>
        /// Loads the box-score tab in the same steps as the statistics tab, with skorAds and
        /// skorerrorbanner.
        /// </summary>
        async void skorbtn_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                skorerrorbanner.Source = "";
                await Task.Delay(50);
                skorerrorbanner.Source = "aciklama.gif";
                // The team-statistics request is not awaited before the banner is set up.
                ExecuteTeamStatisticsMatchCommand(eventId);
                if (!String.IsNullOrEmpty(skorAds))
                {
                    skorerrorbanner.SetsValue(skorAds);

                    if (MultiImageClickGestureRecog != null)
                    {
                        skorerrorbanner.GestureRecognizers.Clear();
                        MultiImageClickGestureRecog = null;
                    }
                    MultiImageClickGestureRecog = new TapGestureRecognizer();
                    ((TapGestureRecognizer)MultiImageClickGestureRecog).Tapped += (s, r) =>
                    {
                        Device.OpenUri(new Uri(App_Constants.WEB_URL + skorerrorbanner.AutomationId));
                    };
                    skorerrorbanner.GestureRecognizers.Add(MultiImageClickGestureRecog);
                    skorerrorbanner.IsVisible = true;
                }
                else
                {
                    skorerrorbanner.IsVisible = false;
                }
            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }
        }
        /// <summary>
        /// Loads the standings tab in the same steps as the statistics tab, with puanAds and
        /// puanerrorbanner.
        /// </summary>
        async void puanbtn_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                puanerrorbanner.Source = "";
                await Task.Delay(50);
                puanerrorbanner.Source = "aciklama.gif";
                // The standings request is not awaited before the banner is set up.
                ExecuteMatchStandingCommand(eventId);

                //bannerads
                if (!String.IsNullOrEmpty(puanAds))
                {
                    puanerrorbanner.SetsValue(puanAds);

                    if (MultiImageClickGestureRecog != null)
                    {
                        puanerrorbanner.GestureRecognizers.Clear();
                        MultiImageClickGestureRecog = null;
                    }
                    MultiImageClickGestureRecog = new TapGestureRecognizer();
                    ((TapGestureRecognizer)MultiImageClickGestureRecog).Tapped += (s, r) =>
                    {
                        Device.OpenUri(new Uri(App_Constants.WEB_URL + puanerrorbanner.AutomationId));
                    };
                    puanerrorbanner.GestureRecognizers.Add(MultiImageClickGestureRecog);
                    puanerrorbanner.IsVisible = true;
                }
                else
                {
                    puanerrorbanner.IsVisible = false;
                }
            }
            catch (Exception exception)
            {
                jalraren.Crash.SendErrorDataService(exception.Source, exception.Message, exception.StackTrace,
                    "matchstatistic ScrollingMatchStats_ScrollChanged");
            }
        }
       

        #region Yorum Butonları

        async void orientation_on_clicked(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Requests the nation-level event summary; it takes no match key.
        /// </summary>
        void Skor_Clicked(System.Object sender, System.EventArgs e)
        {
            ExecuteNationEventSummaryCommand();
        }
        /// <summary>
        /// Requests the nation-level standings; it takes no match key.
        /// </summary>
        void Puan_Clicked(System.Object sender, System.EventArgs e)
        {
            ExecuteNationMatchStandingCommand();
        }
        /// <summary>
        /// Shared click handler for every tab button. All tab frames go back to white and the
        /// previous tab's text to black, then the tapped tab's frame is highlighted and only its
        /// content panel is shown; every tab stays in the strip.
        /// </summary>
        async void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            // The forum content is cleared on every tab tap, even a tap on the forum tab itself.
            ForumClear();
            // The odds view (iddaafrm_Tapped) gives way to the chosen tab.
            iddaaframe.IsVisible = false;
            // The returned scroll task is not awaited, so the rest of the tab switch does not wait
            // for the animation.
            scrollbar.ScrollToAsync(btnlayout.WidthRequest, 0, true);
            detayfrm.BackgroundColor = Color.White;
            istatistikfrm.BackgroundColor = Color.White;
            skorfrm.BackgroundColor = Color.White;
            karsilastirmafrm.BackgroundColor = Color.White;
            iddaafrm.BackgroundColor = Color.White;
            puanfrm.BackgroundColor = Color.White;
            forumfrm.BackgroundColor = Color.White;
            // The sender must be a Button whose parent is a ContentView (Frame derives from it),
            // otherwise these casts throw.
            Button btn = (Button)sender;
            ContentView frm = (ContentView)btn.Parent;

            // lastbtn holds the selected button. A tap on the already selected tab only resets the
            // frame colours above and skips the panel switch.
            if (lastbtn != frm.Content)
            {
                if (lastbtn != null)
                {
                    // Only the previously selected button is reset to black; the others keep
                    // whatever text colour they have.
                    lastbtn.TextColor = Color.Black;
                }
                lastbtn = btn;
                timelinetexts.Text = "";
                scPeriodScores.Children.Clear();
                frm.IsVisible = true;
                frm.BackgroundColor = Color.Transparent;
                btn.TextColor = Color.White;
                scrollbar.ScrollToAsync(btnlayout.WidthRequest, 0, true);
                // The panel is chosen by the button's visible Text, so changing a caption in the
                // XAML without changing it here leaves the tap without a matching panel. The grid
                // is shown only with the details tab.
                if (((Button)frm.Content).Text == "Detay")
                {
                    grid.IsVisible = true;
                    detaytab.IsVisible = true;
                    istatistiktab.IsVisible = false;
                    skortab.IsVisible = false;
                    puantab.IsVisible = false;
                    karsilastirmatab.IsVisible = false;
                    forumtab.IsVisible = false;

                }
                else if (((Button)frm.Content).Text == "İstatistik")
                {
                    detaytab.IsVisible = false;
                    grid.IsVisible = false;
                    istatistiktab.IsVisible = true;
                    skortab.IsVisible = false;
                    puantab.IsVisible = false;
                    karsilastirmatab.IsVisible = false;
                    forumtab.IsVisible = false;
                }
                else if (((Button)frm.Content).Text == "Skor")
                {
                    detaytab.IsVisible = false;
                    grid.IsVisible = false;
                    istatistiktab.IsVisible = false;
                    skortab.IsVisible = true;
                    puantab.IsVisible = false;
                    karsilastirmatab.IsVisible = false;
                    forumtab.IsVisible = false;
                }
                else if (((Button)frm.Content).Text == "Puan")
                {
                    detaytab.IsVisible = false;
                    grid.IsVisible = false;
                    istatistiktab.IsVisible = false;
                    skortab.IsVisible = false;
                    puantab.IsVisible = true;
                    karsilastirmatab.IsVisible = false;
                    forumtab.IsVisible = false;
                }
                else if (((Button)frm.Content).Text == "Karşılaştırma")
                {
                    detaytab.IsVisible = false;
                    grid.IsVisible = false;
                    istatistiktab.IsVisible = false;
                    skortab.IsVisible = false;
                    puantab.IsVisible = false;
                    karsilastirmatab.IsVisible = true;
                    forumtab.IsVisible = false;
                }
                else if (((Button)frm.Content).Text == "Forum")
                {
                    detaytab.IsVisible = false;
                    grid.IsVisible = false;
                    istatistiktab.IsVisible = false;
                    skortab.IsVisible = false;
                    puantab.IsVisible = false;
                    karsilastirmatab.IsVisible = false;
                    forumtab.IsVisible = true;
                    // Set on every visit to the forum tab.
                    forumasFirst = true;
                    // A non-empty secim overwrites the label's AutomationId each time, with 100 ms
                    // pauses between the steps. Without secim, the fixed fallback is written only
                    // when AutomationId is still null.
                    if (!string.IsNullOrEmpty(secim))
                    {
                        await Task.Delay(100);
                        lblForum.AutomationId = secim;
                        await Task.Delay(100);
                        // The label text is built from Mac and sehir joined to fixed literal text;
                        // a null Mac or sehir simply adds nothing.
                        lblForum.Text = Mac + " 2022/12/02 10:00 Sport65 Casino" + sehir + " " + "MS 0-2 Galatasaray";
                        await Task.Delay(100);
                    }
                    else
                    {
                        // AutomationId may be set only once: a later visit keeps it.
                        if (lblForum.AutomationId == null)
                        {
                            lblForum.AutomationId = "maç";
                        }
                        lblForum.Text = Mac + " 2022/12/02 10:00 Sport65 Casino" + sehir + " " + "MS 0-2 Galatasaray";
                    }
                }
            }
        }


        void detayfrm_Tapped(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing SelectedItem leaves no row highlighted and lets the same row be selected again.
        /// The reset itself raises ItemSelected once more with a null item.
        /// </summary>
        void Handle_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// The box score shows the home team's players.
        /// </summary>
        void btnTeamHome_Clicked(object sender, EventArgs e)
        {
            // selectedTeam and the two button colours mark the active side; the list is pointed at
            // the home collection, which stays live for later updates.
            selectedTeam = 1;
            btnTeamHome.BackgroundColor = Color.FromHex("#353b48");
            btnTeamAway.BackgroundColor = Color.FromHex("#101010");
            lstTeamStatic.ItemsSource = customPlayerSModelh;
        }

        /// <summary>
        /// The box score shows the away team's players.
        /// </summary>
        void btnTeamAway_Clicked(object sender, EventArgs e)
        {
            selectedTeam = 2;
            btnTeamAway.BackgroundColor = Color.FromHex("#353b48");
            btnTeamHome.BackgroundColor = Color.FromHex("#101010");
            lstTeamStatic.ItemsSource = customPlayerSModela;
        }

        /// <summary>
        /// An earlier meeting in the comparison list opens that match.
        /// </summary>
        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext must be a Customh2hMatchModel, otherwise the cast
            // throws.
            var item = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            // The new page gets an empty iddaaCode, so its own constructor removes the odds tab,
            // and its status and statistics are empty strings.
            await Navigation.PushAsync(new NewBasketballCouruselView(item.eventId, "", "", "", "BASKETBALL", "", false));
        }

        /// <summary>
        /// A standings row opens that team's page in this match's season and group.
        /// </summary>
        async void standingTeamDetail_Tapped(object sender, EventArgs e)
        {
            // The tapped row's BindingContext must be a BasicSeasonDetailTableLast. The team page
            // gets the current values of seasonId and groupIdt, which are null until something
            // sets them.
            var item = (SeasonTables.BasicSeasonDetailTableLast)((BindableObject)sender).BindingContext;
            await Navigation.PushAsync(new BasketballTeamDetails(item.id, item.Team, seasonId, groupIdt));
        }

        /// <summary>
        /// CLR wrapper over StopwatchValueProperty_ElapsedTime; the value is stored in the bindable
        /// property, not in a field.
        /// </summary>
        public TimeSpan StopwatchValue
        {
            get
            {
                return (TimeSpan)base.GetValue(StopwatchValueProperty_ElapsedTime);
            }

            set
            {
                base.SetValue(StopwatchValueProperty_ElapsedTime, value);
            }
        }

        public TimeSpan StopwatchValue1
        {
            get
            {
                return (TimeSpan)base.GetValue(StopwatchValueProperty_Leading);
            }

            set
            {
                base.SetValue(StopwatchValueProperty_Leading, value);
            }
        }

        public TimeSpan StopwatchValue2
        {
            get
            {
                return (TimeSpan)base.GetValue(StopwatchValueProperty_Trailing);
            }

            set
            {
                base.SetValue(StopwatchValueProperty_Trailing, value);
            }
        }

        public TimeSpan StopwatchValue3
        {
            get
            {
                return (TimeSpan)base.GetValue(StopwatchValueProperty_Mark);
            }

            set
            {
                base.SetValue(StopwatchValueProperty_Mark, value);
            }
        }

        #endregion

        [Obsolete]
        private async void iddaabtn_Clicked(System.Object sender, System.EventArgs e)
        {
            // Each call throws away the previous odds view and builds a new one for eventId,
            // handing it the strip's ScrollView.
            iddaaframe.Children.Clear();
            iddaaframe.Children.Add(new NewBasketBallIddaaOddsView(eventId, scrollbar));
        }


        /// <summary>
        /// The Button of the selected tab, compared against a frame's Content by Button_Clicked and
        /// RemoveTabFrame.
        /// </summary>
        Button lastbtn = null;

        /// <summary>
        /// iddaaSelected keeps the one-second scroll timer in Handle_Loaded going, and drawerrun
        /// marks a 500 ms window after an odds tap.
        /// </summary>
        private bool iddaaSelected;
        private bool scrollSelected;
        private bool drawerrun;
        /// <summary>
        /// Strip offset recorded at the end of each odds tap and compared with ScrollX on the next
        /// tap and on every timer tick.
        /// </summary>
        private double scrollX;
        /// <summary>
        /// Tap handler for the odds tab: the odds view is loaded into iddaaframe. Comparing the
        /// saved scrollX with the current ScrollX decides the direction: a current offset at or
        /// beyond the saved one counts as scrolled.
        /// </summary>
        async void iddaafrm_Tapped(object sender, EventArgs e)
        {
            // iddaabtn_Clicked has no await, so it finishes here and iddaaframe holds the new odds
            // view before the lines below read it.
            iddaabtn_Clicked(sender, e);
            iddaaframe.IsVisible = true;
            if (scrollX > scrollbar.ScrollX)
            {
                scrollSelected = false;
            }
            else
            {
                scrollSelected = true;
            }

            // A first tap opens a 500 ms window. A second tap inside that window, with the strip
            // scrolled at or past the saved offset, scrolls the strip back by 375 units, never
            // below 0. Example: ScrollX 200 gives a target of -175, which is clamped to 0.
            if (!drawerrun)
            {
                drawerrun = true;
                iddaaSelected = true;
                await Task.Delay(500);
                drawerrun = false;
            }
            else if (drawerrun)
            {
                if (scrollSelected == true)
                {
                    var scrollTarget = scrollbar.ScrollX - 375;
                    if (scrollTarget < 0)
                    {
                        scrollTarget = 0;
                    }
                    await scrollbar.ScrollToAsync(scrollTarget, 0, true);

                }
            }
            // The offset is saved only after the 500 ms wait or the back-scroll, so it reflects
            // where the strip ended up.
            scrollX = scrollbar.ScrollX;

            int stripWidth = 0;
            // iddaaSelected is cleared here on every path, after the 500 ms wait on a first tap,
            // so the timer in Handle_Loaded only sees it true during that wait.
            iddaaSelected = false;

            // The first child of iddaaframe must be a StackLayout, otherwise the cast throws. Its
            // visibility decides whether the children after it are removed from the strip or added
            // to it.
            if (((StackLayout)iddaaframe.Children[0]).IsVisible == true)
            {
                int t = 0;
                foreach (var view in iddaaframe.Children)
                {
                    // t skips the header (child 0), as in the branch below; stripWidth is the width sum.
                    if (t > 0)
                    {

                        // After each move the strip's WidthRequest is rebuilt as the sum of its
                        // children's WidthRequest values, cast to int. A child with no
                        // WidthRequest set adds -1.
                        btnlayout.Children.Remove((ContentView)view);

                        stripWidth = 0;

                        foreach (var subView in btnlayout.Children)
                        {
                            stripWidth = stripWidth + (int)subView.WidthRequest;

                        }
                        btnlayout.WidthRequest = stripWidth;

                    }
                    t++;
                }
            }
            else if (((StackLayout)iddaaframe.Children[0]).IsVisible == false)
            {
                int t = 0;
                foreach (var view in iddaaframe.Children)
                {
                    if (t > 0)
                    {
                        // Each child after the header is added to the strip, and the width is
                        // summed again after every addition.
                        btnlayout.Children.Add((ContentView)view);

                        stripWidth = 0;

                        foreach (var subView in btnlayout.Children)
                        {
                            stripWidth = stripWidth + (int)subView.WidthRequest;

                        }
                        btnlayout.WidthRequest = stripWidth;



                    }
                    t++;
                }
                // When storageGetSubCurrencyId returns "5" or "6", the same children are added two
                // more times, each pass followed by the same width sum.
                if (StorageCheck.storageGetSubCurrencyId() == "5" || StorageCheck.storageGetSubCurrencyId() == "6")
                {
                    int s = 0;
                    foreach (var view in iddaaframe.Children)
                    {
                        if (s > 0)
                        {
                            btnlayout.Children.Add((ContentView)view);

                            stripWidth = 0;

                            foreach (var subView in btnlayout.Children)
                            {
                                stripWidth = stripWidth + (int)subView.WidthRequest;

                            }
                            btnlayout.WidthRequest = stripWidth;



                        }
                        s++;
                    }
                    int a = 0;
                    foreach (var view in iddaaframe.Children)
                    {
                        if (a > 0)
                        {
                            btnlayout.Children.Add((ContentView)view);

                            stripWidth = 0;

                            foreach (var subView in btnlayout.Children)
                            {
                                stripWidth = stripWidth + (int)subView.WidthRequest;

                            }
                            btnlayout.WidthRequest = stripWidth;



                        }
                        a++;
                    }
                }

            }


        }

        /// <summary>
        /// Removes one tab frame from the strip and resizes the strip to the sum of the remaining
        /// widths. Any exception is caught and dropped.
        /// </summary>
        async void RemoveTabFrame(Frame tabFrame)
        {
            try
            {
                btnlayout.Children.Remove(tabFrame);

                int stripWidth = 0;

                foreach (var subView in btnlayout.Children)
                {
                    stripWidth = stripWidth + (int)subView.WidthRequest;

                }
                btnlayout.WidthRequest = stripWidth;

                // Only when the removed tab holds the selected button does the page switch to the
                // details tab. At construction lastbtn is still null, so the odds removal does not
                // switch tabs.
                if (lastbtn == tabFrame.Content)
                {
                    Button_Clicked(detaybtn, new EventArgs());
                }
            }
            catch (Exception exception)
            {

            }
        }

        async void LoadStatsPage_ButtonClicked(object sender, EventArgs args)
        {
        }


        /// <summary>
        /// Hides the match pop-up that openPopUp shows.
        /// </summary>
        void Handle_Tapped(System.Object sender, System.EventArgs e)
        {
            matchPopUp.IsVisible = false;
        }

        /// <summary>
        /// Unlike the banner recognizers, these three handlers open the banner's AutomationId on
        /// its own, without WEB_URL in front. A value that is not an absolute URI makes the Uri
        /// constructor throw, and that exception is not caught here.
        /// </summary>
        void icon_tapped(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(istatistikerrorbanner.AutomationId))
            {
                Device.OpenUri(new Uri(istatistikerrorbanner.AutomationId));
            }

        }

        void frmForumIcon_Tapped(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(skorerrorbanner.AutomationId))
            {
                Device.OpenUri(new Uri(skorerrorbanner.AutomationId));
            }
        }

        void frmForumIcon_Tapped_1(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(puanerrorbanner.AutomationId))
            {
                Device.OpenUri(new Uri(puanerrorbanner.AutomationId));
            }
        }

        async void Handle_Loaded(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The callback runs on the UI thread every second and keeps running only while it
                // returns iddaaSelected. Started from the constructor, it ends at the first tick
                // that finds iddaaSelected false.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                if (iddaaSelected)
                {
                    if (iddaafrm.IsVisible)
                    {
                        double width = Application.Current.MainPage.Width;
                        // Each tick moves the strip forward 375 units, no further than its width
                        // minus the page width and never below 0. Example: ScrollX 100, page width
                        // 400, strip width 700 gives 475, which is cut back to 300.
                        var scrollTarget = scrollbar.ScrollX + 375;

                        if (scrollTarget + width > btnlayout.WidthRequest)
                        {
                            scrollTarget = btnlayout.WidthRequest - width;
                        }
                        if (scrollTarget < 0)
                        {
                            scrollTarget = 0;
                        }
                        scrollbar.ScrollToAsync(scrollTarget, 0, true);
                    }
                    // Once ScrollX differs from the saved scrollX, iddaaSelected is cleared and
                    // this tick's return value stops the timer.
                    if (scrollbar.ScrollX != scrollX)
                        iddaaSelected = false;


                }
                return iddaaSelected;
            });
            }
            catch (Exception exception)
            {

            }

        }


        async void Handle_Loaded_1(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Repeats cou every 45 seconds until cou returns false.
                Device.StartTimer(TimeSpan.FromSeconds(45), cou);
            }
            catch (Exception exception)
            {

            }

        }
    }
}
