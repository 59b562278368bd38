/*
 * Shows one basketball team: three web requests fetch its profile, its match summaries and its
 * season standings, and their results fill the header, the squad list, a grouped match list and a
 * standings list inside a tabbed view. The constructor stores the ids, binds a provisional header,
 * then starts all three loaders without awaiting them. The loaders run at the same time, and each
 * writes only its own controls, so the order in which they finish does not matter. Each loader
 * catches its own exceptions, so one failed request leaves the other tabs working. The nested
 * template classes and LoadDataTemplate build the rows for the lists, and the handlers at the end
 * navigate to a match, open a web page or close the page.
 */
using jalraren.Models;
using jalraren.Models.BasketballPointTableModel;
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xam.Plugin.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Net.Http;

namespace jalraren.Views
{
    public partial class BasketballTeamDetails : ContentPage
    {
        /// <summary>
        /// These fields reference the page's controls. The loaders below write into squadLayout,
        /// mainAdversite, teamplayerstatisticLst, dailyFList and standingsList.
        /// </summary>
        private StackLayout stcMainHeader;
        private Grid MainTopHeader;
        private Image imghomeTeamLogo;
        private SRLabel lblTeamName;
        private SRLabel lblManagerName;
        private Image imgStadiumlocation;
        private SRLabel lblVenueName;
        private TabViewControl tableviewTeamProfile;
        private StackLayout scH2h;
        private ListView dailyFList;
        private Grid mainAdversite;
        private StackLayout liveadversite;
        private StackLayout squadLayout;
        private StackLayout teamplayerstat;
        private Label lblNameHeader;
        private ListView teamplayerstatisticLst;
        private StackLayout scPuan;
        private Label puanItem;
        private ListView standingsList;

        /// <summary>
        /// These are the constructor arguments kept for the loaders. teamId is sent in the profile
        /// and summaries queries and compared with winner ids and standings row ids. leagueId is
        /// sent as the SeasonTable SeasonId, and groupId selects the standings group.
        /// </summary>
        string teamId;
        string teamName;
        string leagueId;
        string groupId;

        /// <summary>
        /// The team page: teamId is the competitor id ("sr:competitor:N"), leagueId the season id
        /// and groupId the standings group the team plays in.
        /// </summary>
        public BasketballTeamDetails(string teamId, string teamName, string leagueId, string groupId)
        {
            // InitializeComponent has to run before the loaders start, because every loader writes
            // into controls it creates.
            InitializeComponent();
            this.teamId = teamId;
            this.teamName = teamName;
            this.leagueId = leagueId;
            this.groupId = groupId;
            Title = teamName;
            // The logo file name is the last colon-separated part of teamId, so
            // "sr:competitor:3427" gives "3427.png". Manager and venue stay empty until the
            // profile answer replaces this context.
            BindingContext = new { homeTeamLogo = "https://images.example/images/Basketball/teams/" + teamId.Split(':').Last() + ".png", homeTeamName = teamName, managerName = "", venueName = "" };
            // Not awaited: each part fills its tab when its answer arrives.
            ExecuteTeamProfileCommand();
            ExecuteTeamSummariesCommand();
            ExecuteTeamStandingCommand();
        }

        /// <summary>
        /// Header (manager and venue) and the squad list.
        /// </summary>
        async Task ExecuteTeamProfileCommand()
        {
            try
            {
                // Only the language part of the UI culture is sent, so "en-US" becomes "en", and a
                // name without a hyphen such as "de" is sent unchanged.
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // A failed request, malformed JSON or a missing Value throws out of this block,
                // and the catch below handles it.
                var profile = JsonConvert.DeserializeObject<BasketballTeamProfileModel.RootBTeamProf>(await new HttpClient().GetStringAsync("https://api.example/api/BasketballV2/TeamProfile/" + lang + "?CompetitorId=" + teamId));
                // The whole anonymous context is replaced, and the header binds by property name.
                // The team name now comes from the API, and a missing manager or venue shows an
                // empty string.
                BindingContext = new
                {
                    homeTeamLogo = "https://images.example/images/Basketball/teams/" + teamId.Split(':').Last() + ".png",
                    homeTeamName = profile.Value.competitor.name,
                    managerName = profile.Value.manager != null ? profile.Value.manager.name : "",
                    venueName = profile.Value.venue != null ? profile.Value.venue.name : ""
                };
                // A null or empty player list is treated like a failure: the squad section is
                // hidden.
                if (profile.Value.players != null && profile.Value.players.Count > 0)
                {
                    teamplayerstatisticLst.ItemsSource = profile.Value.players;
                }
                else
                {
                    squadLayout.IsVisible = false;
                    mainAdversite.IsVisible = true;
                }
            }
            catch (Exception)
            {
                // On any failure the header keeps whatever context was last set, and the squad
                // section gives way to mainAdversite.
                squadLayout.IsVisible = false;
                mainAdversite.IsVisible = true;
            }
        }

        /// <summary>
        /// The team's matches, grouped into results (newest first) and fixtures (soonest first).
        /// </summary>
        async Task ExecuteTeamSummariesCommand()
        {
            try
            {
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var summaries = JsonConvert.DeserializeObject<BasketballTeamSummariesModel.RootBasketballTeamSummaries>(await new HttpClient().GetStringAsync("https://api.example/api/BasketballV2/TeamSummaries/" + lang + "?CompetitorId=" + teamId));
                // The two groups get localised titles, and each one is the header of one section
                // in dailyFList.
                var results = new Customh2hModel.MyArrayGrouped { groupText = AppResources.MAC_SONUCLARI };
                var fixtures = new Customh2hModel.MyArrayGrouped { groupText = AppResources.FIKSTUR };
                // The summaries are sorted by start time, oldest first. Fixtures are appended, so
                // they come soonest first, while results are inserted at the front, so they end up
                // newest first. For example, finished matches on the 1st, 5th and 9th are listed
                // as 9th, 5th, 1st.
                foreach (var item in summaries.Value.summaries.OrderBy(x => x.sport_event.start_time))
                {
                    // competitors[0] is taken as home and competitors[1] as away. A summary with
                    // fewer than two competitors throws, which abandons the whole list and leaves
                    // dailyFList unchanged.
                    var match = new Customh2hModel.Customh2hMatchModel
                    {
                        eventId = item.sport_event.id,
                        eventdate = item.sport_event.start_time.ToString("dd.MM.yy"),
                        homeId = item.sport_event.competitors[0].id,
                        awayId = item.sport_event.competitors[1].id,
                        homeName = item.sport_event.competitors[0].name,
                        awayName = item.sport_event.competitors[1].name
                    };
                    // Only the status values "closed" and "ended" count as results, and every
                    // other status puts the match under fixtures.
                    if (item.sport_event_status.status == "closed" || item.sport_event_status.status == "ended")
                    {
                        // The scores are only read for finished matches, so fixture rows keep the
                        // model's default score values.
                        match.scoreHome = item.sport_event_status.home_score.ToString();
                        match.scoreAway = item.sport_event_status.away_score.ToString();
                        // G(alibiyet) or M(aglubiyet) from this team's side.
                        bool won = item.sport_event_status.winner_id == teamId;
                        match.resulttext = won ? "G" : "M";
                        match.resultbackground = won ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                        // Inserting at index 0 reverses the ascending order for results only.
                        results.Insert(0, match);
                    }
                    else
                    {
                        fixtures.Add(match);
                    }
                }
                var groups = new ObservableCollection<Customh2hModel.MyArrayGrouped>();
                // Striping is applied after both groups are complete, so it restarts at index 0 in
                // each group. In each group the first, third and later odd-positioned rows get
                // "#d1d8e0", and the rows between them get "#FFFFFF".
                foreach (var group in new[] { results, fixtures })
                {
                    for (int i = 0; i < group.Count; i++)
                    {
                        group[i].itembgcolorhex = i % 2 == 0 ? "#d1d8e0" : "#FFFFFF";
                    }
                    // An empty group is left out so that no header appears without rows. If both
                    // groups are empty, the list gets an empty collection.
                    if (group.Count > 0)
                    {
                        groups.Add(group);
                    }
                }
                dailyFList.ItemsSource = groups;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The standings of the team's group, the team's own row highlighted.
        /// </summary>
        async Task ExecuteTeamStandingCommand()
        {
            try
            {
                string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0];
                // leagueId is sent as the SeasonId of the season table request, with the same
                // language code as the other loaders.
                var table = JsonConvert.DeserializeObject<RootBasketballPointTable>(await new HttpClient().GetStringAsync("https://api.sportsnews.example/api/BasketballV2/SeasonTable/" + lang + "?SeasonId=" + leagueId));
                // Only the first standings entry is searched. The group whose id equals groupId is
                // used if there is one, otherwise the first group. If either list is empty, the
                // code throws into the catch and the list keeps its previous source.
                var group = table.Value.standings[0].groups.FirstOrDefault(x => x.id == groupId) ?? table.Value.standings[0].groups[0];
                var rows = new ObservableCollection<SeasonTables.BasicSeasonDetailTableLast>();
                // The rows keep the order the API returns them in, and rank is shown as given
                // rather than recomputed.
                foreach (var row in group.standings)
                {
                    // rows.Count is read before Add, so it equals the new row's index. Index 0 is
                    // striped "#d1d8e0" and index 1 "#FFFFFF", and the team's own row takes
                    // "#fbc531" instead, while still occupying its stripe slot. So if the team is
                    // at index 2, index 3 is still white.
                    rows.Add(new SeasonTables.BasicSeasonDetailTableLast
                    {
                        id = row.competitor.id,
                        Flag = "https://images.sportsnews.example/images/Basketball/Teams/" + row.competitor.id.Split(':').Last() + ".png",
                        ListNum = row.rank.ToString(),
                        Team = row.competitor.name,
                        Ended = row.played.ToString(),
                        Winned = row.win.ToString(),
                        Lossed = row.loss.ToString(),
                        Golaed = row.points_for.ToString(),
                        Eated = row.points_against.ToString(),
                        Points = row.points.ToString(),
                        itembgcolor = row.competitor.id == teamId ? "#fbc531" : (rows.Count % 2 == 0 ? "#d1d8e0" : "#FFFFFF")
                    });
                }
                // The collection is assigned only after every row is built, so the list never
                // shows a partial table.
                standingsList.ItemsSource = rows;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A match row of the General tab opens that match.
        /// </summary>
        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            // The sender's BindingContext is the row's match model from the summaries list. A
            // sender bound to anything else makes this cast throw.
            var item = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            // Only the event id and the sport string are passed, and the remaining string
            // arguments are left empty.
            await Navigation.PushAsync(new NewBasketballCouruselView(item.eventId, "", "", "", "BASKETBALL", "", false));
        }

        void tableviewTeamProfile_PositionChanging(object sender, PositionChangingEventArgs e)
        {
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Device.OpenUri hands the fixed address to the platform, which opens it outside the
            // app.
            Device.OpenUri(new Uri("https://www.sportsnews.example/socialmedia.html"));
        }

        /// <summary>
        /// The page may be shown modally or pushed: a failed modal pop falls back to a normal pop.
        /// </summary>
        async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception)
            {
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// The General tab's group header: the group title over the league background.
        /// </summary>
        private sealed class DailyGroupHeaderTemplate
        {
            internal object[] parentValues;
            internal BasketballTeamDetails root;

            internal object LoadDataTemplate()
            {
                // Each call builds a fresh header view from NewBasketballCouruselView's group
                // header template, so headers are not shared between groups.
                return NewBasketballCouruselView.CreateGroupHeaderTemplate().CreateContent();
            }
        }

        private sealed partial class DailyItemTemplate
        {
            internal object[] parentValues;
            internal BasketballTeamDetails root;
        }

        /// <summary>
        /// The squad row built by the page's LoadDataTemplate.
        /// </summary>
        private sealed class SquadItemTemplate
        {
            internal object[] parentValues;
            internal BasketballTeamDetails root;

            internal object LoadDataTemplate()
            {
                // root has to be set before this runs. CreateContent runs the page's factory once
                // and returns a new ViewCell for the squad row.
                return root.LoadDataTemplate().CreateContent();
            }
        }

        private sealed partial class StandingsItemTemplate
        {
            internal object[] parentValues;
            internal BasketballTeamDetails root;
        }

            /// <summary>
            /// Builds the row template for the roster list; each row binds to one player object by
            /// property name, so the names "gender", "name", "country_code", "date_of_birth",
            /// "height" and "weight" must match that object or the cells stay blank.
            /// </summary>
            private DataTemplate LoadDataTemplate()
            {
                // The factory runs once per realised cell, so every row gets its own StackLayout,
                // Grid and labels and no view is shared between rows.
                return new DataTemplate(() =>
                {
                    // The row height is fixed at 40 units, and the truncation and padding settings
                    // below are chosen to fit inside it.
                    var sl = new StackLayout()
                    {
                        HeightRequest = 40
                    };
                    // The binding puts "gender" straight into BackgroundColor, so the bound value
                    // has to be a Color or convert to one; a plain string will not colour the row.
                    sl.SetBinding(VisualElement.BackgroundColorProperty, "gender");

                    // Star widths are relative shares of the row: 0.30, 0.20, 0.20, 0.15 and 0.15
                    // add up to 1.0, so on a 400-unit row the name gets 120 and height and weight
                    // get 60 each.
                    var grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.30*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.20*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.20*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.15*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.15*") },
                        }
                    };

                    // Tail truncation keeps long names on one line, so the fixed 40-unit row
                    // height is not exceeded.
                    var lblName = new Label() { StyleId = "lblResult", HorizontalOptions = LayoutOptions.StartAndExpand, Padding = new Thickness(5, 5, 5, 5), LineBreakMode = LineBreakMode.TailTruncation, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    // The five columns hold, from left to right, name, country code, birth date,
                    // height and weight, matching the five star widths above.
                    Grid.SetColumn(lblName, 0);
                    lblName.SetBinding(Label.TextProperty, "name");
                    grid.Children.Add(lblName);

                    // The centre columns use size 13 with asymmetric padding, while the outer text
                    // columns use size 14 with even padding of 5.
                    var lblCountry = new Label { LineBreakMode = LineBreakMode.WordWrap, HorizontalOptions = LayoutOptions.CenterAndExpand, Padding = new Thickness(0, 5, 5, 0), FontAttributes = FontAttributes.Bold, FontSize = 13, FontFamily = "FontRobotoM", TextColor = Color.Black };
                    Grid.SetColumn(lblCountry, 1);
                    lblCountry.SetBinding(Label.TextProperty, "country_code");
                    grid.Children.Add(lblCountry);

                    // Unlike the other columns, this one uses SRLabel, but it still binds through
                    // Label.TextProperty.
                    var lblBirth = new SRLabel() { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(5, 5, 5, 5), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    Grid.SetColumn(lblBirth, 2);
                    lblBirth.SetBinding(Label.TextProperty, "date_of_birth");
                    grid.Children.Add(lblBirth);

                    var lblHeight = new Label { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(0, 5, 5, 0), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 13, FontFamily = "FontRobotoM", TextColor = Color.Black };
                    // Height and weight get the two narrowest columns, each 0.15 of the row width.
                    Grid.SetColumn(lblHeight, 3);
                    lblHeight.SetBinding(Label.TextProperty, "height");
                    grid.Children.Add(lblHeight);

                    var lblWeight = new Label { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(5, 5, 5, 5), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    Grid.SetColumn(lblWeight, 4);
                    lblWeight.SetBinding(Label.TextProperty, "weight");
                    grid.Children.Add(lblWeight);

                    // The grid is the only child, so the StackLayout provides the row's height and
                    // bound background behind all five columns.
                    sl.Children.Add(grid);

                    // ListView rows have to be cells, so the layout is wrapped in a ViewCell, and
                    // this ViewCell is what CreateContent returns.
                    var cell = new ViewCell
                    {
                        View = sl
                    };

                    return cell;
                });
            }
    }
}
