/*
 * Drives a league screen with four tabs (points table, statistics, fixtures and match
 * predictions). InitializeTabs picks the tab from whichever of puan, gol, fikstur or mac is
 * enabled, fills that tab's picker and sets which panels show. Picker handlers then fill
 * CouponCollectionView, lvStandingStatus, estimatematchlist or PlayerTable from the class member
 * schedules or from DataTable.ExistingMatches. That list is set by InitializeTabs and extended by
 * PastDate and NextDate with fixtures fetched through FootballApi. Each picker's
 * SelectedIndexChanged handler is detached while its items and index are reset, then attached
 * again, so refilling a picker does not trigger a reload.
 */
using jalraren.Models;
using jalraren.Services;
using jalraren.ViewModels;
using Plugin.MtAdmob.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeaguesPage : ContentPage
    {
        public LeaguesPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        /// <summary>
        /// Sets up whichever tab is enabled, checking puan, gol, fikstur and mac in that order so
        /// the first enabled one wins, then shows or hides the ad view and the error banners. It is
        /// async void, so callers cannot await it or catch exceptions raised after an await.
        /// </summary>
        private async void InitializeTabs(List<Schulde> schedules)
        {
            // Both lists are cleared first so no rows from the previous tab stay on screen while
            // the new one is set up.
            lvStandingStatus.ItemsSource = null;
            CouponCollectionView.ItemsSource = null;
            headerfikstur.IsVisible = false;
            headerstatistcs.IsVisible = false;
            if (puan.IsEnabled)
            {
                PointTable.IsVisible = true;
                FiksturTable.IsVisible = false;
                StatisticsTab.IsVisible = false;
                // The handler is detached before the items change. Clearing and refilling the
                // picker and setting index 0 then do not call pckGruplar_SelectionChanged, which
                // would load a standings table through VarCategoryTable.
                pckGruplar.SelectedIndexChanged -= pckGruplar_SelectionChanged;
                pckGruplar.ItemsSource = null;
                List<string> groups = new List<string>();
                for (int i = 0; i < schedules.Count; i++)
                {

                    if (schedules[i].SportEvent.SportEventContext.Stage != null)
                    {
                        // Each pass takes the stage name of schedules[i] when that match starts
                        // no earlier than 24 hours ago.
                        var item = schedules[i].SportEvent.SportEventContext.Stage.Name;

                        // Contains keeps each name at most once, however many matches share the
                        // same stage.
                        if (schedules[i].SportEvent.StartTime > DateTime.Now.AddDays(-1) && groups.Contains(item) == false)
                        {
                            groups.Add(item);
                        }
                    }
                }
                // Orders group names by their last character only, so "Group B" and "Group A" give
                // A then B. Names with the same final character keep their order of first
                // appearance, because OrderBy is stable, and each name must be non-empty for Last.
                pckGruplar.ItemsSource = groups.OrderBy(x => x.Last()).ToList();
                if (pckGruplar.ItemsSource != null)
                {
                    pckGruplar.SelectedIndex = 0;
                }
                pckGruplar.SelectedIndexChanged += pckGruplar_SelectionChanged;
            }
            else if (gol.IsEnabled)
            {
                PointTable.IsVisible = false;
                FiksturTable.IsVisible = false;
                StatisticsTab.IsVisible = true;

                // Detaching here keeps typepicker_SelectionChanged from firing while the three
                // view choices are set, so PlayerTable is not filled during setup.
                typepicker.SelectedIndexChanged -= typepicker_SelectionChanged;
                typepicker.ItemsSource = new List<string> { Language.toplam, Language.ev, Language.deplasman };
                typepicker.SelectedIndex = 0;
                typepicker.SelectedIndexChanged += typepicker_SelectionChanged;
            }
            else if (fikstur.IsEnabled)
            {
                PointTable.IsVisible = false;
                FiksturTable.IsVisible = true;
                StatisticsTab.IsVisible = false;

                // With the handler off, selecting index 0 (Language.Birlestir) sets no grouped
                // list. In fixpicker_SelectionChanged only index 1 changes anything.
                fixpicker.SelectedIndexChanged -= fixpicker_SelectionChanged;
                fixpicker.ItemsSource = new List<string> { Language.Birlestir, Language.ayir };
                fixpicker.SelectedIndex = 0;
                fixpicker.SelectedIndexChanged += fixpicker_SelectionChanged;
            }
            else if (mac.IsEnabled)
            {
                // True when at least one match starts less than a day ago or later and still has
                // the status not_started. This decides between the prediction view and the
                // statistics view below.
                bool predictionRoundQuery = schedules.Any(x =>
                {
                    return x.SportEvent.StartTime > DateTime.Now.AddDays(-1) && x.SportEventStatus.MatchStatus == "not_started";
                });
                if (predictionRoundQuery == false)
                {
                    // With nothing left to predict, the list is replaced with SchStageSport from
                    // GetScore, called with the first schedule's tournament id and today's date as
                    // yyyy-MM-dd, so the list needs at least one entry. Only this method's
                    // parameter is replaced; the other handlers keep reading the class member
                    // schedules.
                    Scores scores = await new FootballApi().GetScore(schedules[0].SportEvent.Tournament.Id, DateTime.Now.ToString("yyyy-MM-dd"));
                    schedules = scores.SchStageSport;
                }
                // DataTable.ExistingMatches is the shared list that the prediction handlers read
                // and that PastDate and NextDate append to. It starts with the matches that have a
                // stage, sorted by start time.
                DataTable.ExistingMatches = schedules.Where(x => x.SportEvent.SportEventContext.Stage != null).OrderBy(x => x.SportEvent.StartTime).ToList();
                prepicker.SelectedIndexChanged -= prepicker_SelectionChanged;
                lvStandingStatus.ItemsSource = null;
                CouponCollectionView.ItemsSource = null;
                List<string> data = new List<string>();
                for (int i = 0; i < schedules.Count; i++)
                {

                    // Round names come only from matches that have a round, start no earlier than
                    // 24 hours ago and have a status other than ended. Contains below keeps each
                    // name once.
                    if (schedules[i].SportEvent.SportEventContext.Round != null && schedules[i].SportEvent.StartTime > DateTime.Now.AddDays(-1)
                        && schedules[i].SportEventStatus.MatchStatus != "ended")
                    {
                        var item = schedules[i].SportEvent.SportEventContext.Round.Name;

                        if (data.Contains(item) == false)
                        {
                            data.Add(item);
                        }
                    }
                }
                // The prediction picker lists round names. Its handlers read the round number from
                // the trailing digits of the selected text.
                prepicker.ItemsSource = data;
                if (prepicker.ItemsSource != null)
                {
                    prepicker.SelectedIndex = 0;
                }
                prepicker.SelectedIndexChanged += prepicker_SelectionChanged;

                // The prediction panel and its header show only when some match is still to be
                // played. Otherwise the statistics panel shows a single Language.Fikstur view.
                if (predictionRoundQuery)
                {
                    PointTable.IsVisible = false;
                    FiksturTable.IsVisible = false;
                    StatisticsTab.IsVisible = false;
                    EstimateTab.IsVisible = true;
                    headerfikstur.IsVisible = true;

                }
                else
                {
                    PointTable.IsVisible = false;
                    FiksturTable.IsVisible = false;
                    StatisticsTab.IsVisible = true;
                    // Unlike the gol branch, this does not detach typepicker_SelectionChanged
                    // first, so if that handler is attached, setting index 0 fills PlayerTable
                    // with the status view.
                    typepicker.ItemsSource = new List<string> { Language.Fikstur };
                    typepicker.SelectedIndex = 0;
                }
            }
            // Runs after every branch: the stored API source settings decide whether the ad view
            // or the error banners show.
            FootballSourceApi footballSourceApi = new FootballSourceApi();
            var storedData = await footballSourceApi.GetApiSource();
            // Takes the value stored under a fixed key. When no entry has that key, FirstOrDefault
            // yields a default pair whose value does not equal the provider id, so isFree is
            // false.
            string providerId = storedData.FirstOrDefault(x => "b6252d3e1c5a243baf6e63831e041ebc" == x.Key).Value;
            // A true isFree shows teamAdversite and hides the four tab error banners; any other
            // provider value does the reverse.
            var isFree = (providerId == "YOUR_PROVIDER_ID");
            teamAdversite.IsVisible = isFree;

            puanerrorbanner.IsVisible = !isFree;
            fiksturerrorbanner.IsVisible = !isFree;
            istatistikerrorbanner.IsVisible = !isFree;
            tahminerrorbanner.IsVisible = !isFree;
        }
        /// <summary>
        /// Resets the screen to the fixture panel: it hides both headers and the matches view,
        /// empties both lists and puts prepicker back on its first entry.
        /// </summary>
        private void PrepareFixtureTable(List<Schulde> schedules)
        {
            headerfikstur.IsVisible = false;
            headerstatistcs.IsVisible = false;
            matches.IsVisible = false;
            CouponCollectionView.ItemsSource = null;
            lvStandingStatus.ItemsSource = null;
            prepicker.SelectedIndex = 0;
            PointTable.IsVisible = false;
            FiksturTable.IsVisible = true;
            StatisticsTab.IsVisible = false;
        }
        /// <summary>
        /// Only index 1, the Language.ayir entry, changes the list: unfinished matches that have a
        /// round, sorted by start time and grouped into DataGrouping rows by round name. Any other
        /// index just hides the two headers.
        /// </summary>
        private void fixpicker_SelectionChanged(object sender, EventArgs e)
        {
            headerfikstur.IsVisible = false;
            headerstatistcs.IsVisible = false;
            if (fixpicker.SelectedIndex == 1)
            {
                FiksturTable.IsVisible = false;
                StatisticsTab.IsVisible = false;
                PointTable.IsVisible = false;
                // Groups are ordered by round name as text, so "Round 10" comes before "Round 2".
                // Within a group, matches keep start-time order because GroupBy keeps source
                // order. The value is a deferred query that runs again whenever the view
                // enumerates it.
                CouponCollectionView.ItemsSource = schedules.Where(x => x.SportEvent.SportEventContext.Round != null && x.SportEventStatus.MatchStatus != "ended").OrderBy(x => x.SportEvent.StartTime).GroupBy(t => t.SportEvent.SportEventContext.Round.Name).Select(ss => new DataGrouping<string, Schulde>(ss.Key, ss.Select(sss => sss))).OrderBy(x => x.Key);
                CouponCollectionView.IsVisible = true;
            }
        }
        /// <summary>
        /// Fills CouponCollectionView, grouped by round name, with every match for Language.Tum or
        /// only with matches whose IsTrace is true for Language.takip. Any other selection leaves
        /// the list as it was but still hides the three panels. Grouping reads Round.Name, so each
        /// listed match needs a round.
        /// </summary>
        private void SeasonschedulePicker_SelectionChanged(object sender, EventArgs e)
        {

            if (seapicker.SelectedItem != null)
            {
                headerfikstur.IsVisible = false;
                headerstatistcs.IsVisible = false;
                matches.IsVisible = false;
                if (seapicker.SelectedItem.ToString() == Language.Tum)
                {
                    CouponCollectionView.ItemsSource = schedules.OrderBy(x => x.SportEvent.StartTime).GroupBy(x => x.SportEvent.SportEventContext.Round.Name).Select(ss => new DataGrouping<string, Schulde>(ss.Key, ss.Select(sss => sss))).ToList();
                }
                else if (seapicker.SelectedItem.ToString() == Language.takip)
                {
                    CouponCollectionView.ItemsSource = schedules.Where(x => x.IsTrace == true).OrderBy(x => x.SportEvent.StartTime).GroupBy(x => x.SportEvent.SportEventContext.Round.Name).Select(ss => new DataGrouping<string, Schulde>(ss.Key, ss.Select(sss => sss))).ToList();
                }

                PointTable.IsVisible = false;
                FiksturTable.IsVisible = false;
                StatisticsTab.IsVisible = false;
            }
        }
        /// <summary>
        /// Returning true marks the hardware back press as handled, so Xamarin.Forms does not pop
        /// this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// The selected tab button gets #024A9F and the other three get #0e879c; the other tab
        /// handlers use the same two colours.
        /// </summary>
        private void PuanTablosu_Clicked(object sender, EventArgs e)
        {
            puanbtn.BackgroundColor = Color.FromHex("#024A9F");
            golbtn.BackgroundColor = Color.FromHex("#0e879c");
            fiksturbtn.BackgroundColor = Color.FromHex("#0e879c");
            tahminbtn.BackgroundColor = Color.FromHex("#0e879c");
            pckGruplar.IsVisible = true;
            prepicker.IsVisible = false;
            fixpicker.IsVisible = false;
            typepicker.IsVisible = false;
            seapicker.IsVisible = false;
            pckGruplar.SelectedIndexChanged -= pckGruplar_SelectionChanged;
            pckGruplar.ItemsSource = null;
            List<string> groups = new List<string>();
            // Each pass that finds a stage computes the same query and the same Min, so groups
            // ends with at most one entry. That entry is the lowest stage name, by the default
            // string comparison, among matches that have a stage and start no earlier than 24
            // hours ago.
            for (int i = 0; i < schedules.Count; i++)
            {

                if (schedules[i].SportEvent.SportEventContext.Stage != null)
                {
                    var item = schedules.Where(x => x.SportEvent.SportEventContext.Stage != null && x.SportEvent.StartTime > DateTime.Now.AddDays(-1));

                    if (groups.Contains(item.Min(x => x.SportEvent.SportEventContext.Stage.Name)) == false)
                    {
                        groups.Add(item.Min(x => x.SportEvent.SportEventContext.Stage.Name));
                    }
                }
            }
            // As in InitializeTabs, the handler is off while the list is replaced so the refill
            // does not load standings; it goes back on afterwards.
            pckGruplar.ItemsSource = groups.OrderBy(x => x.Last()).ToList();
            if (pckGruplar.ItemsSource != null)
            {
                pckGruplar.SelectedIndex = 0;
            }
            pckGruplar.SelectedIndexChanged += pckGruplar_SelectionChanged;
            PointTable.IsVisible = true;
            FiksturTable.IsVisible = false;
            StatisticsTab.IsVisible = false;
            EstimateTab.IsVisible = false;
        }
        /// <summary>
        /// Switches to the statistics tab with the group and view-type pickers visible. It does not
        /// refill PlayerTable, which keeps its last rows.
        /// </summary>
        private void GolExceptionsi_Clicked(object sender, EventArgs e)
        {
            golbtn.BackgroundColor = Color.FromHex("#024A9F");
            puanbtn.BackgroundColor = Color.FromHex("#0e879c");
            fiksturbtn.BackgroundColor = Color.FromHex("#0e879c");
            tahminbtn.BackgroundColor = Color.FromHex("#0e879c");
            pckGruplar.IsVisible = true;
            prepicker.IsVisible = false;
            fixpicker.IsVisible = false;
            typepicker.IsVisible = true;
            seapicker.IsVisible = false;
            PointTable.IsVisible = false;
            FiksturTable.IsVisible = false;
            StatisticsTab.IsVisible = true;
        }
        /// <summary>
        /// Shows fixpicker and the fixture panel without changing the contents of any list.
        /// </summary>
        private void FiksturClicked(object sender, EventArgs e)
        {
            fiksturbtn.BackgroundColor = Color.FromHex("#024A9F");
            puanbtn.BackgroundColor = Color.FromHex("#0e879c");
            golbtn.BackgroundColor = Color.FromHex("#0e879c");
            tahminbtn.BackgroundColor = Color.FromHex("#0e879c");
            pckGruplar.IsVisible = false;
            prepicker.IsVisible = false;
            fixpicker.IsVisible = true;
            typepicker.IsVisible = false;
            seapicker.IsVisible = false;
            PointTable.IsVisible = false;
            StatisticsTab.IsVisible = false;
            FiksturTable.IsVisible = true;
        }
        /// <summary>
        /// Shows prepicker and hides all three panels. The prediction list itself is filled by
        /// prepicker_SelectionChanged and by the previous and next handlers.
        /// </summary>
        private void Mactahminleri_Clicked(object sender, EventArgs e)
        {

            tahminbtn.BackgroundColor = Color.FromHex("#024A9F");
            puanbtn.BackgroundColor = Color.FromHex("#0e879c");
            golbtn.BackgroundColor = Color.FromHex("#0e879c");
            fiksturbtn.BackgroundColor = Color.FromHex("#0e879c");
            pckGruplar.IsVisible = false;
            prepicker.IsVisible = true;
            fixpicker.IsVisible = false;
            typepicker.IsVisible = false;
            seapicker.IsVisible = false;
            FiksturTable.IsVisible = false;
            PointTable.IsVisible = false;
            StatisticsTab.IsVisible = false;
        }
        #region for PointTable
        /// <summary>
        /// Returns true for every caller; no state affects it.
        /// </summary>
        public bool CanGroup
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Sets the league name and flag from the first schedule's category, then loads the
        /// standings for the group now selected. The flag URL is the category id plus .svg,
        /// appended to a fixed image path.
        /// </summary>
        private void pckGruplar_SelectionChanged(object sender, EventArgs e)
        {
            lblLeagueName.Text = schedules[0].SportEvent.SportEventContext.Category.Name;
            imgLeagueFlag.Source = ImageSource.FromUri(new Uri("https://media.sportfiles.example/competition_image/" + schedules[0].SportEvent.SportEventContext.Category.Id + ".svg"));
            if (schedules != null)
            {
                VarCategoryTable(pckGruplar.SelectedItem.ToString());
            }
        }
        #endregion
        #region for Statistic table
        /// <summary>
        /// Loads standings for the league whose id is in idLabel.Text and shows only rows whose
        /// GroupName equals group; with the default empty string, only rows with an empty GroupName
        /// match. A spinner popup is pushed before the request and popped on both success and
        /// failure. On failure, ErrLabel replaces the standings list.
        /// </summary>
        private async void VarCategoryTable(string group = "")
        {
            StatisticsTab.IsVisible = false;
            headerfikstur.IsVisible = false;
            PointTable.IsVisible = true;
            FiksturTable.IsVisible = false;
            await Navigation.PushPopupAsync(new spinner());
            ErrLabel.IsVisible = false;
            FootballApi footballApi = new FootballApi();
            try
            {
                CategoryTables categoryTab = await footballApi.GetCategoryTable(idLabel.Text);
                pckGruplar.SelectedIndexChanged -= pckGruplar_SelectionChanged;
                // The picker is refilled with the distinct non-null group names from the response
                // and reset to index 0 with its handler off, so this does not call
                // VarCategoryTable again. The rows below still follow the group argument, not the
                // picker's new index.
                pckGruplar.ItemsSource = categoryTab.CategoryTable.Where(x => x.GroupName != null).Select(x => x.GroupName).Distinct().ToList();
                if (pckGruplar.ItemsSource != null)
                {
                    pckGruplar.SelectedIndex = 0;
                }
                pckGruplar.SelectedIndexChanged += pckGruplar_SelectionChanged;
                lvStandingStatus.ItemsSource = categoryTab.CategoryTable.Where(x => x.GroupName == group);
                lvStandingStatus.IsVisible = true;
                imgLeagueFlag.Source = ImageSource.FromUri(new Uri("https://media.sportfiles.example/competition_image/" + schedules[0].SportEvent.SportEventContext.Category.Id + ".svg"));
                // The league name comes from the first standings row, so an empty table throws
                // here and ends in the catch block.
                lblLeagueName.Text = categoryTab.CategoryTable[0].Category.Name;
                await Navigation.PopPopupAsync();

            }
            catch (Exception)
            {
                ErrLabel.IsVisible = true;
                lvStandingStatus.IsVisible = false;
                await Navigation.PopPopupAsync();
            }
        }
        #endregion
        #region for PredictionRoundPicker
        /// <summary>
        /// The lower bound that IsPastDate compares each match's stage-and-round value against. The
        /// prediction picker and the previous and next handlers all filter through it.
        /// </summary>
        DateTime firstDateTime;
        /// <summary>
        /// For "All" it lists every known match grouped by stage order. For a single round, it
        /// first fetches more fixtures into DataTable.ExistingMatches when no known match has that
        /// round, then lists that round's matches that pass IsPastDate.
        /// </summary>
        private void prepicker_SelectionChanged(object sender, EventArgs e)
        {
            if (prepicker.SelectedItem != null)
            {
                CouponCollectionView.ItemsSource = null;
                lvStandingStatus.ItemsSource = null;
                lblLeagueName.Text = schedules[0].SportEvent.SportEventContext.Category.Name;
                imgLeagueFlag.Source = ImageSource.FromUri(new Uri("https://media.sportfiles.example/competition_image/" + schedules[0].SportEvent.SportEventContext.Category.Id + ".svg"));
                if (prepicker.SelectedItem.ToString() == "All")
                {
                    FiksturTable.IsVisible = false;
                    // Groups are keyed by Stage.Order as text. Each group's matches are
                    // deduplicated by Distinct, which uses Schulde's default equality, and sorted
                    // by start time. The same deferred query is given to CouponCollectionView, so
                    // each view runs it separately.
                    estimatematchlist.ItemsSource = DataTable.ExistingMatches.OrderBy(x => x.SportEvent.StartTime).GroupBy(x => x.SportEvent.SportEventContext.Stage.Order).Select((ss => new DataGrouping<string, Schulde>(ss.Key.ToString(), ss.Select(sss => sss).Distinct().OrderBy(x => x.SportEvent.StartTime))));
                    CouponCollectionView.ItemsSource = estimatematchlist.ItemsSource;
                }
                else
                {
                    // The round number is the trailing digits of the picker text. For example,
                    // "Round 12" gives 12.
                    int round = GetRoundNumber(prepicker.SelectedItem.ToString());
                    // When the round is unknown, the highest known round number decides the fetch.
                    // Say rounds up to 10 are known and round 12 is picked: the fixtures between
                    // the first and last start of round 10 in schedules are fetched for round 10.
                    // A highest round of 0 goes to NextDate instead.
                    if (DataTable.ExistingMatches.Any(x => x.SportEvent.SportEventContext.Round.Number == round) == false)
                    {
                        int query = DataTable.ExistingMatches.Max(x => x.SportEvent.SportEventContext.Round.Number);
                        if (query != 0)
                        {
                            DateTime first = schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == query).Min(x => x.SportEvent.StartTime);
                            DateTime last = schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == query).Max(x => x.SportEvent.StartTime);
                            PastDate(first, last, query);
                        }
                        else
                        {
                            NextDate(round);
                        }
                        // The list was cleared above, and PastDate sets it only when the fetch
                        // returned matches of this league. A null list here therefore means
                        // nothing was shown yet, and NextDate tries again.
                        if (CouponCollectionView.ItemsSource == null)
                        {
                            NextDate(round);
                        }
                    }
                    FiksturTable.IsVisible = false;
                    // Each match's key joins Stage.Order with the round number padded to two
                    // digits: order 2 and round 7 give "207", which is parsed to 207 and passed to
                    // IsPastDate.
                    CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))) &&
                            x.SportEvent.SportEventContext.Round.Number == round).ToList();
                }
            }
        }
        /// <summary>
        /// Handler for the previous button. For "All" it lists every known match that passes
        /// IsPastDate, grouped by stage order. For a round, it fetches fixtures when round - 1 is
        /// not yet known, using the start-time window of the selected round's matches in schedules,
        /// then lists the selected round.
        /// </summary>
        private void Pre_Clicked(object sender, EventArgs e)
        {
            if (prepicker.SelectedItem.ToString() == "All")
            {
                CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))))
                    .OrderBy(x => x.SportEvent.SportEventContext.Stage.Order).GroupBy(x => x.SportEvent.SportEventContext.Stage.Order)
                  .Select((ss => new DataGrouping<string, Schulde>(ss.Key.ToString(), ss.Select(sss => sss).Distinct().OrderBy(x => x.SportEvent.StartTime))));
            }
            else
            {
                int round = GetRoundNumber(prepicker.SelectedItem.ToString());

                if (DataTable.ExistingMatches.Any(x => x.SportEvent.SportEventContext.Round.Number == round - 1) == false)
                {
                    // Min and Max on DateTime throw on an empty sequence, so schedules must hold
                    // at least one match of this round.
                    PastDate(schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round).Min(x => x.SportEvent.StartTime), schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == round).Max(x => x.SportEvent.StartTime), round);
                }
                CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))) &&
                        x.SportEvent.SportEventContext.Round.Number == round);
            }
        }
        /// <summary>
        /// Handler for the next button; it mirrors Pre_Clicked but checks round + 1 and fetches
        /// through NextDate. In the "All" case each group keeps the order of ExistingMatches,
        /// because no start-time sort follows Distinct.
        /// </summary>
        private void Next_Clicked(object sender, EventArgs e)
        {

            if (prepicker.SelectedItem.ToString() == "All")
            {
                CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))))
                    .OrderBy(x => x.SportEvent.SportEventContext.Stage.Order).GroupBy(x => x.SportEvent.SportEventContext.Stage.Order)
                  .Select((ss => new DataGrouping<string, Schulde>(ss.Key.ToString(), ss.Select(sss => sss).Distinct())));
            }
            else
            {
                int round = GetRoundNumber(prepicker.SelectedItem.ToString());
                if (DataTable.ExistingMatches.Any(x => x.SportEvent.SportEventContext.Round.Number == round + 1) == false)
                {
                    NextDate(round);
                }
                CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))) &&
                        x.SportEvent.SportEventContext.Round.Number == round);
            }
        }
        /// <summary>
        /// Reverses the text, takes digits until the first non-digit and reverses them back, so
        /// "Round 12" gives "12" and then 12. Text with no trailing digits is looked up by round
        /// name in DataTable.ExistingMatches, giving 0 when no match has that name. A digit run
        /// beyond the int range makes int.Parse throw.
        /// </summary>
        private int GetRoundNumber(string text)
        {
            string digits = new string(text.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            if (digits.Length > 0)
            {
                return int.Parse(digits);
            }
            return DataTable.ExistingMatches.Where(x => x.SportEvent.SportEventContext.Round != null && x.SportEvent.SportEventContext.Round.Name == text).Select(x => x.SportEvent.SportEventContext.Round.Number).FirstOrDefault();
        }
        /// <summary>
        /// Turns the key back into text and parses it exactly with the pattern YYMM in the
        /// invariant culture. It returns true when firstDateTime is not later than the parsed
        /// value.
        /// </summary>
        bool IsPastDate(int order)
        {
            return firstDateTime <= (DateTime.ParseExact(order.ToString(), "YYMM", CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Fetches fixtures between firstTime and lastTime, blocking on the task's Result, and
        /// keeps those whose category name equals the first schedule's. Matching fixtures are
        /// appended to DataTable.ExistingMatches with no check for ones already there, and only
        /// then is the list set to the given round. With no match the list is left as it was, which
        /// prepicker_SelectionChanged relies on.
        /// </summary>
        void PastDate(DateTime firstTime, DateTime lastTime, int round)
        {
            FootballApi footballApi = new FootballApi();
            var response = footballApi.GetFixtures(firstTime, lastTime);

            if (response.Result.Schulden.Any(x => x.SportEvent.SportEventContext.Category.Name == schedules[0].SportEvent.SportEventContext.Category.Name))
            {
                var item = response.Result.Schulden.Where(x => x.SportEvent.SportEventContext.Category.Name == schedules[0].SportEvent.SportEventContext.Category.Name);

                DataTable.ExistingMatches.AddRange(item);
                CouponCollectionView.ItemsSource = DataTable.ExistingMatches.Where(x => IsPastDate(int.Parse(x.SportEvent.SportEventContext.Stage.Order.ToString() + x.SportEvent.SportEventContext.Round.Number.ToString("0#"))) &&
                        x.SportEvent.SportEventContext.Round.Number == round);
            }
        }
        /// <summary>
        /// Takes the highest round known in DataTable.ExistingMatches and the start-time window of
        /// that round's matches in schedules. A requested round below it goes to PastDate with that
        /// window: if the highest round is 10 and round 7 is asked for, PastDate runs for round 7.
        /// A round of 10 or more fetches the same window and appends this league's fixtures without
        /// touching the list, which the caller sets afterwards. ExistingMatches and that round in
        /// schedules must both be non-empty, because Max and Min throw on empty sequences.
        /// </summary>
        void NextDate(int round)
        {
            int query = DataTable.ExistingMatches.Max(x => x.SportEvent.SportEventContext.Round.Number);

            DateTime first = schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == query).Min(x => x.SportEvent.StartTime);
            DateTime last = schedules.Where(x => x.SportEvent.SportEventContext.Round.Number == query).Max(x => x.SportEvent.StartTime);
            if (round < query)
            {
                PastDate(first, last, round);
            }
            else if (round >= query)
            {
                FootballApi footballApi = new FootballApi();
                var response = footballApi.GetFixtures(first, last);

                var item = response.Result.Schulden.Where(x => x.SportEvent.SportEventContext.Category.Name == schedules[0].SportEvent.SportEventContext.Category.Name);
                if (item.Any())
                {
                    DataTable.ExistingMatches.AddRange(item);
                }
            }
        }
        #endregion
        #region for Statistic
        /// <summary>
        /// Fills PlayerTable with one anonymous row per match that has a stage, in start-time
        /// order. Only column S changes with the view: match status for index 0, home score for 1
        /// and away score for 2. Any other index, such as -1 when the picker is cleared, changes
        /// only the league name and the flag.
        /// </summary>
        private void typepicker_SelectionChanged(object sender, EventArgs e)
        {
            lblLeagueName.Text = schedules[0].SportEvent.SportEventContext.Category.Name;
            imgLeagueFlag.Source = ImageSource.FromUri(new Uri("https://media.sportfiles.example/competition_image/" + schedules[0].SportEvent.SportEventContext.Category.Id + ".svg"));
            if (typepicker.SelectedIndex == 0)
            {
                sc1.Text = Language.toplam;
                // IG is built from both competitor ids, ST is the start time as HH:mm and Gy is
                // the full start time. Each match needs at least two competitors for these
                // indexes.
                PlayerTable.ItemsSource = schedules.Where(x => x.SportEvent.SportEventContext.Stage != null).OrderBy(x => x.SportEvent.StartTime).Select(x => new
                {
                    IG = x.SportEvent.Competitors[0].Id + x.SportEvent.Competitors[1].Id,
                    EN = x.SportEvent.Competitors[0].Name,
                    DN = x.SportEvent.Competitors[1].Name,
                    ST = x.SportEvent.StartTime.ToString("HH:mm", CultureInfo.InvariantCulture),
                    Gy = x.SportEvent.StartTime,
                    J = x.Match.ID,
                    S = x.SportEventStatus.MatchStatus,

                });
            }
            else if (typepicker.SelectedIndex == 1)
            {
                sc1.Text = Language.ev;
                PlayerTable.ItemsSource = schedules.Where(x => x.SportEvent.SportEventContext.Stage != null).OrderBy(x => x.SportEvent.StartTime).Select(x => new
                {
                    IG = x.SportEvent.Competitors[0].Id + x.SportEvent.Competitors[1].Id,
                    EN = x.SportEvent.Competitors[0].Name,
                    DN = x.SportEvent.Competitors[1].Name,
                    ST = x.SportEvent.StartTime.ToString("HH:mm", CultureInfo.InvariantCulture),
                    Gy = x.SportEvent.StartTime,
                    J = x.Match.ID,
                    S = x.SportEventStatus.HomeScore,

                });
            }
            else if (typepicker.SelectedIndex == 2)
            {
                sc1.Text = Language.deplasman;
                PlayerTable.ItemsSource = schedules.Where(x => x.SportEvent.SportEventContext.Stage != null).OrderBy(x => x.SportEvent.StartTime).Select(x => new
                {
                    IG = x.SportEvent.Competitors[0].Id + x.SportEvent.Competitors[1].Id,
                    EN = x.SportEvent.Competitors[0].Name,
                    DN = x.SportEvent.Competitors[1].Name,
                    ST = x.SportEvent.StartTime.ToString("HH:mm", CultureInfo.InvariantCulture),
                    Gy = x.SportEvent.StartTime,
                    J = x.Match.ID,
                    S = x.SportEventStatus.AwayScore,
                });
            }
        }
        #endregion
    }
    #region for FixturePage
    /// <summary>
    /// A List&lt;T&gt; that also carries a Key, so a grouped CollectionView can show one header per
    /// group with its items beneath. The constructor copies the items in once, enumerating any
    /// deferred query passed to it, and is the only place Key can be set.
    /// </summary>
    public class DataGrouping<K, T> : List<T>
    {
        public K Key { get; private set; }

        public DataGrouping(K key, IEnumerable<T> items)
        {
            Key = key;
            AddRange(items);
        }
    }
    #endregion
}
