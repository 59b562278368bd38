/*
 * Loads the lineup of one soccer event from a web API and turns it into two views on this page:
 * grouped list rows of starters and substitutes, and a pitch-style diagram of player tiles for
 * each side. The JSON reply is matched to the page's home and away team ids. Those ids must be set
 * before the call. Starters and substitutes go into new groups that replace the contents of the
 * page's grouped collections, and the home groups are then bound to the two list views. When both
 * teams report a formation, each side's starters are also laid out as rows of photo-and-name
 * tiles, and tapping a tile opens a player page. Failures while building the views end quietly in
 * the catch block, while network and JSON errors happen before the try and reach the caller.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using System.Threading.Tasks;
using jalraren.Helper;
using jalraren.Services;
using jalraren.Models;
using Rg.Plugins.Popup.Services;
using jalraren.Resources;
using System.Linq;
using System.Collections.Generic;
using static jalraren.Models.SoccerEventLineupModel;
using static jalraren.Models.CustomTeamFormationModel;
using Newtonsoft.Json;


namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        /// <summary>
        /// Reads the page's homeTeamId, awayTeamId, homeTeamName and awayTeamName, so they must
        /// already describe the match's two teams. eventId is concatenated into the query string as
        /// given.
        /// </summary>
        public async Task ExecuteEventLineUpCommand(string eventId)
        {
            // A new HttpClient is created for each call. It is not disposed here.
            HttpClient client = new HttpClient();
            // Keeps only the language part of the UI culture name, so "en-US" becomes "en" and
            // "tr-TR" becomes "tr". This selects the language segment of the request path.
            string clientLang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
            var uri = "https://api.sportsdata.example/api/SoccerV2/EventLineUps/" + clientLang + "?EventId=" + eventId;
            // GetStringAsync throws on a failed request or a non-success status. That happens
            // before the try block, so the exception goes to the caller.
            var response = await client.GetStringAsync(uri);

            // The reply is deserialized into the lineup model. A null result or a null Value skips
            // all UI work and leaves the page as it was.
            var _soccerEvent = JsonConvert.DeserializeObject<RootSoccerEventLineup>(response);

            // Only the building steps below are inside the try. An exception at any point stops
            // the rest, and whatever controls were already changed stay changed.
            if (_soccerEvent != null && _soccerEvent.Value != null)
            {
                try
                {
                    // Each team gets a separate group for starters and another for substitutes.
                    // All four groups are labelled with the team name and id so the list views can
                    // show a header.
                    CustomTeamFormationGrouped thomeTeamList = new CustomTeamFormationGrouped() { groupText = homeTeamName, groupId = homeTeamId };
                    CustomTeamFormationGrouped tawayTeamList = new CustomTeamFormationGrouped() { groupText = awayTeamName, groupId = awayTeamId };

                    CustomTeamFormationGrouped thomeTeamSubsList = new CustomTeamFormationGrouped() { groupText = homeTeamName, groupId = homeTeamId };
                    CustomTeamFormationGrouped tawayTeamSubsList = new CustomTeamFormationGrouped() { groupText = awayTeamName, groupId = awayTeamId };

                    // rowColorToggle alternates between 1 and 2 for every player added. It is
                    // shared by both teams and by starters and substitutes alike, so the stripe
                    // pattern runs through all rows in the order they are visited.
                    int rowColorToggle = 1;
                    var itembgcolorhex = "#d1d8e0";

                    // When the feed has no competitors, the lineup section is hidden and
                    // teamAdversite is shown in its place. Because of the checks at 240 and 242,
                    // no formation diagram is built in that case either.
                    if (_soccerEvent.Value.lineups == null || _soccerEvent.Value.lineups.competitors == null || _soccerEvent.Value.lineups.competitors.Count == 0)
                    {
                        scteamdetail.IsVisible = false;
                        teamAdversite.IsVisible = true;
                    }
                    else
                    {
                        // Competitor ids in the feed carry the "sr:competitor:" prefix, so the
                        // bare team ids are prefixed before comparing. Each list normally holds
                        // one entry or none.
                        var homeTeam = _soccerEvent.Value.lineups.competitors.Where(x => x.id == "sr:competitor:" + homeTeamId).ToList();
                        var awayTeam = _soccerEvent.Value.lineups.competitors.Where(x => x.id == "sr:competitor:" + awayTeamId).ToList();
                        //coach
                        if (homeTeam != null && homeTeam.Count > 0 && homeTeam[0].manager != null && !string.IsNullOrWhiteSpace(homeTeam[0].manager.name))
                        {
                            // Each coach label is filled only when that team's manager has a
                            // non-blank name.
                            lblHomeCoach.Text = "TD: " + homeTeam[0].manager.name; lblHomeCoach.IsVisible = true;
                        }
                        if (awayTeam != null && awayTeam.Count > 0 && awayTeam[0].manager != null && !string.IsNullOrWhiteSpace(awayTeam[0].manager.name))
                        {
                            lblAwayCoach.Text = "TD: " + awayTeam[0].manager.name; lblAwayCoach.IsVisible = true;
                        }

                        // If either label has text, both labels are made visible together, even
                        // when one of them is still empty.
                        if (!string.IsNullOrWhiteSpace(lblHomeCoach.Text) || !string.IsNullOrWhiteSpace(lblAwayCoach.Text))
                        {
                            lblHomeCoach.IsVisible = lblAwayCoach.IsVisible = true;
                        }


                        // When lineups exist, teamAdversite is hidden again. This is needed in
                        // case it was shown earlier.
                        teamAdversite.IsVisible = false;

                        frmTeamHome.CornerRadius = 5;
                        frmTeamHome.Padding = new Thickness(2);
                        frmTeamHome.OutlineColor = Color.DarkGoldenrod;
                        btnTeamHome.BackgroundColor = Color.FromHex("#353b48");


                        // positionName is declared outside both loops. A player whose type matches
                        // none of the four values keeps the previous player's position, or the
                        // empty string if he is the first.
                        string positionName = "";

                        if (homeTeam != null && homeTeam.Count > 0 && homeTeam[0] != null && homeTeam[0].players != null && homeTeam[0].players.Count > 0)
                        {
                            // Players are sorted by their order field before being split into
                            // starters and substitutes. Row order in both lists therefore follows
                            // that field.
                            foreach (var item in (from x in homeTeam[0].players
                                                  orderby x.order
                                                  select x).ToList())
                            {
                                // The four type strings from the feed are mapped to localized
                                // position names from AppResources.
                                if (item.type == "goalkeeper")
                                {
                                    positionName = AppResources.KALECI;
                                }
                                else if (item.type == "defender")
                                {
                                    positionName = AppResources.DEFANS;
                                }
                                else if (item.type == "midfielder")
                                {
                                    positionName = AppResources.ORTA_SAHA;
                                }
                                else if (item.type == "forward")
                                {
                                    positionName = AppResources.FORVET;
                                }

                                // Example: the first player gets "#d1d8e0" and sets the toggle to
                                // 2, the second gets "#FFFFFF" and sets it back to 1. Odd visits
                                // take the first color and even visits take white.
                                if (rowColorToggle == 1)
                                {
                                    itembgcolorhex = "#d1d8e0";
                                    rowColorToggle = 2;
                                }
                                else if (rowColorToggle == 2)
                                {
                                    itembgcolorhex = "#FFFFFF";
                                    rowColorToggle = 1;
                                }

                                // The starter flag decides which group receives the row. The row
                                // fields are the same either way.
                                if (item.starter)
                                {
                                    // jersey_number is turned into text for display. The raw
                                    // player id is kept on the row.
                                    thomeTeamList.Add(new CustomTeamFormation
                                    {
                                        number = item.jersey_number.ToString(),
                                        playerName = item.name,
                                        position = positionName,
                                        itembgcolorhex = itembgcolorhex,
                                        playerId = item.id
                                    });
                                }
                                else
                                {
                                    thomeTeamSubsList.Add(new CustomTeamFormation
                                    {
                                        number = item.jersey_number.ToString(),
                                        playerName = item.name,
                                        position = positionName,
                                        itembgcolorhex = itembgcolorhex,
                                        playerId = item.id
                                    });
                                }
                            }
                        }

                        // The away loop repeats the home logic, but the toggle continues from
                        // where the home loop left it. With 18 home players the toggle is back at
                        // 1, so the first away row starts with "#d1d8e0" again.
                        if (awayTeam != null && awayTeam.Count > 0 && awayTeam[0] != null && awayTeam[0].players != null && awayTeam[0].players.Count > 0)
                        {
                            foreach (var item in (from x in awayTeam[0].players
                                                  orderby x.order
                                                  select x).ToList())
                            {
                                // Type strings are mapped the same way as for the home team.
                                if (item.type == "goalkeeper")
                                {
                                    positionName = AppResources.KALECI;
                                }
                                else if (item.type == "defender")
                                {
                                    positionName = AppResources.DEFANS;
                                }
                                else if (item.type == "midfielder")
                                {
                                    positionName = AppResources.ORTA_SAHA;
                                }
                                else if (item.type == "forward")
                                {
                                    positionName = AppResources.FORVET;
                                }

                                // This continues the shared stripe alternation.
                                if (rowColorToggle == 1)
                                {
                                    itembgcolorhex = "#d1d8e0";
                                    rowColorToggle = 2;
                                }
                                else if (rowColorToggle == 2)
                                {
                                    itembgcolorhex = "#FFFFFF";
                                    rowColorToggle = 1;
                                }


                                // Away starters and substitutes go to their own groups.
                                if (item.starter)
                                {
                                    tawayTeamList.Add(new CustomTeamFormation
                                    {
                                        number = item.jersey_number.ToString(),
                                        playerName = item.name,
                                        position = positionName,
                                        itembgcolorhex = itembgcolorhex,
                                        playerId = item.id
                                    });
                                }
                                else
                                {
                                    // This is the away substitute row, built the same way as the
                                    // starter row.
                                    tawayTeamSubsList.Add(new CustomTeamFormation
                                    {
                                        number = item.jersey_number.ToString(),
                                        playerName = item.name,
                                        position = positionName,
                                        itembgcolorhex = itembgcolorhex,
                                        playerId = item.id
                                    });
                                }
                            }
                        }

                        // All four collections are cleared before adding, so each call replaces
                        // the previous groups instead of stacking them.
                        TeamGroupedList2.Clear();
                        TeamGroupedList.Clear();
                        TeamSubstituteGroupedList2.Clear();
                        TeamSubstituteGroupedList.Clear();
                        // The "2" collections receive the away groups. They are filled here but
                        // not bound to a view in this method.
                        TeamGroupedList2.Add(tawayTeamList);
                        TeamGroupedList.Add(thomeTeamList);

                        TeamSubstituteGroupedList2.Add(tawayTeamSubsList);
                        TeamSubstituteGroupedList.Add(thomeTeamSubsList);

                        // Only the home collections are set as ItemsSource for the two list views.
                        lstTeam.ItemsSource = TeamGroupedList;
                        lstTeamSubstitute.ItemsSource = TeamSubstituteGroupedList;

                        // The list height is sized from the row count of the first group, with 40
                        // units per row plus 40 for the header. Example: 11 starters give 11 * 40
                        // + 40 = 480.
                        if (TeamGroupedList != null && TeamGroupedList.Count > 0)
                        {
                            if (TeamGroupedList[0] != null && TeamGroupedList[0].Count > 0)
                            {
                                // An empty group leaves HeightRequest unchanged from earlier.
                                lstTeam.HeightRequest = TeamGroupedList[0].Count * 40 + 40;
                            }
                        }

                        // The same height formula is applied to substitutes. For example, 7
                        // substitutes give 320.
                        if (TeamSubstituteGroupedList != null && TeamSubstituteGroupedList.Count > 0)
                        {
                            if (TeamSubstituteGroupedList[0] != null && TeamSubstituteGroupedList[0].Count > 0)
                            {
                                lstTeamSubstitute.HeightRequest = TeamSubstituteGroupedList[0].Count * 40 + 40;
                            }
                        }



                        // This decides whether the team detail section and scTeam are shown.
                        if (TeamGroupedList == null || TeamGroupedList.Count == 0)
                        {
                            scteamdetail.IsVisible = false;
                        }
                        else
                        {
                            scteamdetail.IsVisible = true;
                            scTeam.IsVisible = true;
                        }
                    }

                    // The formation diagram is built apart from the lists. It needs lineups with
                    // at least two competitors, and both teams must report a non-blank formation
                    // type.
                    if (_soccerEvent.Value.lineups != null)
                    {
                        if (_soccerEvent.Value.lineups.competitors != null && _soccerEvent.Value.lineups.competitors.Count > 1)
                        {
                            // These lookups use the same prefixed-id match as above. A missing
                            // team gives null, and that leaves its formation type empty.
                            var teamHome = _soccerEvent.Value.lineups.competitors.FirstOrDefault(x => x.id == "sr:competitor:" + homeTeamId);
                            var teamAway = _soccerEvent.Value.lineups.competitors.FirstOrDefault(x => x.id == "sr:competitor:" + awayTeamId);
                            string homeFormationType = "";
                            string awayFormationType = "";
                            if (teamHome != null && teamHome.formation != null && !string.IsNullOrWhiteSpace(teamHome.formation.type))
                            {
                                homeFormationType = teamHome.formation.type;
                            }
                            if (teamAway != null && teamAway.formation != null && !string.IsNullOrWhiteSpace(teamAway.formation.type))
                            {
                                awayFormationType = teamAway.formation.type;
                            }

                            // If either formation is blank, the diagram is skipped and slFormation
                            // keeps its previous visibility.
                            if (!string.IsNullOrWhiteSpace(homeFormationType) && !string.IsNullOrWhiteSpace(awayFormationType))
                            {
                                // This repeats the lookup from 244. It finds the same competitor
                                // objects, so these are the same entries as teamHome and teamAway.
                                var homeLineup = _soccerEvent.Value.lineups.competitors.FirstOrDefault(x => x.id == "sr:competitor:" + homeTeamId);
                                var awayLineup = _soccerEvent.Value.lineups.competitors.FirstOrDefault(x => x.id == "sr:competitor:" + awayTeamId);

                                if (homeLineup != null && awayLineup != null)
                                {
                                    // A single tap recognizer is shared by every player image on
                                    // both sides. The sender tells which image was tapped.
                                    var tapPlayerImageGestureRecognizer = new TapGestureRecognizer();
                                    tapPlayerImageGestureRecognizer.Tapped += (sender, e) =>
                                    {
                                        // ClassId has the form id + "_" + name. Splitting on '_'
                                        // gives the id in split[0] and the name in split[1], and
                                        // anything after a further underscore is dropped.
                                        // PushAsync is not awaited.
                                        string[] split = ((Image)sender).ClassId.Split('_');
                                        Navigation.PushAsync(new PlayerCaouruselPage(split[0], split[1]));
                                    };

                                    // The index in this list gives the line order used for
                                    // sorting: goalkeeper 0, defender 1, midfielder 2, forward 3.
                                    List<string> player_types = new List<string>();
                                    player_types.Add("goalkeeper");
                                    player_types.Add("defender");
                                    player_types.Add("midfielder");
                                    player_types.Add("forward");

                                    // Starters are sorted by that line index and then by order. A
                                    // type missing from the list gets IndexOf = -1 and sorts ahead
                                    // of the goalkeeper. The first entry is then drawn as the
                                    // goalkeeper.
                                    var team1Players = homeLineup.players.Where(x => x.starter == true).OrderBy(x => player_types.IndexOf(x.type)).ThenBy(x => x.order).ToList();
                                    var team2Players = awayLineup.players.Where(x => x.starter == true).OrderBy(x => player_types.IndexOf(x.type)).ThenBy(x => x.order).ToList();
                                    // The display name is the text before the first comma when one
                                    // is present.
                                    string player_name = team1Players[0].name.Contains(",") ? team1Players[0].name.Split(',')[0] : team1Players[0].name;
                                    // For an id with colon-separated parts the third part is used,
                                    // so "x:y:123" gives "123". That part goes into the player
                                    // image URL.
                                    string player_id = team1Players[0].id.Contains(":") ? team1Players[0].id.Split(':')[2] : team1Players[0].id;


                                    // homeRoot collects the home rows top to bottom: the
                                    // goalkeeper row first, then one row per formation line.
                                    List<StackLayout> homeRoot = new List<StackLayout>();




                                    // slRoot is the centred horizontal row that holds only the
                                    // home goalkeeper tile.
                                    StackLayout slRoot = new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal
                                        ,
                                        HorizontalOptions = LayoutOptions.Center,
                                    };



                                    // Each tile is a fixed 65-wide vertical stack with a framed
                                    // photo above a name label.
                                    StackLayout slaRootGrid = new StackLayout
                                    {
                                        WidthRequest = 65,
                                        HorizontalOptions = LayoutOptions.Center,
                                        Orientation = StackOrientation.Vertical,
                                        VerticalOptions = LayoutOptions.Start,
                                        Padding = 0,
                                        Margin = 0,
                                        Spacing = 0,
                                        HeightRequest = 35

                                    };


                                    // The photo is loaded by URI from the extracted id. ClassId
                                    // carries the full id and name for the tap handler.
                                    Image homeGKImage = new Image
                                    {
                                        Source = ImageSource.FromUri(new Uri("https://images.sportsdata.example/images/Soccer/Players/image_" + player_id + ".png")),
                                        HorizontalOptions = LayoutOptions.Center,
                                        WidthRequest = 31,
                                        HeightRequest = 28,
                                        Aspect = Aspect.Fill,
                                        ClassId = team1Players[0].id + "_" + team1Players[0].name
                                    };
                                    // Adding the shared recognizer makes this photo open the
                                    // player page.
                                    homeGKImage.GestureRecognizers.Add(tapPlayerImageGestureRecognizer);

                                    // The frame gives the photo a border, and IsClippedToBounds
                                    // keeps the image inside it.
                                    Frame homeGKFrame = new Frame
                                    {
                                        BorderColor = Color.DarkGoldenrod,
                                        IsClippedToBounds = true,
                                        HorizontalOptions = LayoutOptions.Center,
                                        VerticalOptions = LayoutOptions.Center,
                                        Margin = 0,
                                        Padding = 0,
                                        BackgroundColor = Color.White,
                                        Content = homeGKImage

                                    };



                                    // Names longer than 10 characters are cut to their first 10,
                                    // so "Abcdefghijkl" shows as "Abcdefghij". Shorter names are
                                    // shown in full.
                                    Label homeGKLabel = new Label
                                    {
                                        Text = player_name.Substring(0, player_name.Length > 10 ? 10 : player_name.Length),
                                        HeightRequest = 15,
                                        TextColor = Color.White,
                                        BackgroundColor = Color.Black,
                                        HorizontalOptions = LayoutOptions.Center,
                                        FontFamily = "FontRobotoR",
                                        FontSize = 9,

                                        Margin = 0,
                                        Padding = new Thickness(4, 1, 4, 1)
                                    };

                                    // The goalkeeper tile is assembled and stored as the first
                                    // home row.
                                    slaRootGrid.Children.Add(homeGKFrame);
                                    slaRootGrid.Children.Add(homeGKLabel);
                                    slRoot.Children.Add(slaRootGrid);
                                    homeRoot.Add(slRoot);

                                    // Entries equal to the first one, the goalkeeper just drawn,
                                    // are removed. The rest are the outfield starters in line
                                    // order.
                                    team1Players = team1Players.Where(x => x != team1Players[0]).ToList();
                                    // m indexes team1Players across all lines, so each line takes
                                    // the next linePlayerCount players. If the formation numbers
                                    // add up to more than the remaining starters, the indexing
                                    // throws and the catch ends the build.
                                    int m = 0;
                                    // The formation text is split into line counts. Example:
                                    // "4-4-2" gives three lines of 4, 4 and 2 players and a
                                    // spacing of 21, while "4-2-3-1" gives four lines and a
                                    // spacing of 9.
                                    var hformationSplit = homeFormationType.Split('-');
                                    int homeLineSpacing = hformationSplit.Length == 3 ? 21 : 9;

                                    // Home lines are built from the first number to the last, so
                                    // defenders come first, right after the goalkeeper row.
                                    for (int a = 0; a < hformationSplit.Length; a++)
                                    {
                                        // Each home line puts its spacing on the top margin, which
                                        // separates it from the row above.
                                        StackLayout lineRow = new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.Center,
                                            Margin = new Thickness(0, homeLineSpacing, 0, 0),
                                            HeightRequest = 35
                                        };

                                        // Convert.ToInt32 throws on a part that is not a number,
                                        // and that also ends in the catch.
                                        int linePlayerCount = Convert.ToInt32(hformationSplit[a]);

                                        for (int j = 0; j < linePlayerCount; j++)
                                        {
                                            // The image id is extracted the same way as for the
                                            // goalkeeper, taking the third colon part when
                                            // present.
                                            player_id = team1Players[m].id.Contains(":") ? team1Players[m].id.Split(':')[2] : team1Players[m].id;

                                            StackLayout slaGrid = new StackLayout
                                            {
                                                WidthRequest = 65,
                                                HorizontalOptions = LayoutOptions.Center,
                                                Orientation = StackOrientation.Vertical,
                                                Padding = 0,
                                                Margin = 0,
                                                Spacing = 0,
                                                HeightRequest = 38
                                            };


                                            // This outfield photo is built the same way as the
                                            // goalkeeper's, with the same size, source pattern and
                                            // ClassId form.
                                            Image homeSlImage = new Image
                                            {
                                                Source = ImageSource.FromUri(new Uri("https://images.sportsdata.example/images/Soccer/Players/image_" + player_id + ".png")),
                                                HorizontalOptions = LayoutOptions.Center,
                                                WidthRequest = 31,
                                                HeightRequest = 28,
                                                Aspect = Aspect.Fill,
                                                ClassId = team1Players[m].id + "_" + team1Players[m].name
                                            };
                                            // The shared recognizer lets this photo open the
                                            // player page too.
                                            homeSlImage.GestureRecognizers.Add(tapPlayerImageGestureRecognizer);

                                            Frame homeSLFrame = new Frame
                                            {
                                                BorderColor = Color.DarkGoldenrod,
                                                IsClippedToBounds = true,
                                                HorizontalOptions = LayoutOptions.Center,
                                                VerticalOptions = LayoutOptions.Center,
                                                Margin = 0,
                                                Padding = 0,
                                                BackgroundColor = Color.White,
                                                Content = homeSlImage

                                            };


                                            // For outfield players the name is always split on the
                                            // comma. A name without a comma stays whole.
                                            player_name = team1Players[m].name.Split(',')[0];

                                            // The label uses the same 10-character cut as the
                                            // goalkeeper label.
                                            Label homeLabel = new Label
                                            {
                                                Text = player_name.Substring(0, player_name.Length > 10 ? 10 : player_name.Length),
                                                HeightRequest = 15,
                                                TextColor = Color.White,
                                                BackgroundColor = Color.Black,
                                                HorizontalOptions = LayoutOptions.Center,
                                                FontFamily = "FontRobotoR",
                                                FontSize = 9,

                                                Margin = 0,
                                                Padding = new Thickness(4, 1, 4, 1)
                                            };

                                            // The tile is added to the current line, and m moves
                                            // to the next starter.
                                            slaGrid.Children.Add(homeSLFrame);
                                            slaGrid.Children.Add(homeLabel);

                                            lineRow.Children.Add(slaGrid);
                                            m++;
                                        }
                                        homeRoot.Add(lineRow);
                                    }

                                    // awayRoot is filled in the reverse order: lines from the last
                                    // formation number to the first, and the goalkeeper row at the
                                    // end.
                                    List<StackLayout> awayRoot = new List<StackLayout>();

                                    // The away goalkeeper is saved before being removed, because
                                    // his tile is built after the outfield lines.
                                    var awayGK = team2Players[0];
                                    team2Players = team2Players.Where(x => x != team2Players[0]).ToList();

                                    m = 0;
                                    var awayFormationSplit = awayFormationType.Split('-');
                                    // The away spacing follows the same 3-line rule as the home
                                    // side, so it is 21 or 9.
                                    int awayLineSpacing = awayFormationSplit.Length == 3 ? 21 : 9;
                                    // c runs backwards over the formation, and players are taken
                                    // from the end of the list via Count - m - 1. Example with
                                    // "4-4-2" and 10 outfield starters: c = 2 takes indices 9 and
                                    // 8, c = 1 takes 7 down to 4, and c = 0 takes 3 down to 0.
                                    // Forwards come first and defenders last.
                                    for (int c = awayFormationSplit.Length - 1; c >= 0; c--)
                                    {
                                        // Away lines put the spacing on the bottom margin, which
                                        // mirrors the top margin used on the home side.
                                        StackLayout lineRow = new StackLayout
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            HorizontalOptions = LayoutOptions.Center,
                                            Margin = new Thickness(0, 0, 0, awayLineSpacing),
                                            HeightRequest = 35
                                        };
                                        // The count parse works as on the home side.
                                        int linePlayerCount = Convert.ToInt32(awayFormationSplit[c]);
                                        for (int j = 0; j < linePlayerCount; j++)
                                        {
                                            // Unlike the home side, the id is split on ':' without
                                            // checking first. An id without two colons makes [2]
                                            // throw and stops the build.
                                            player_id = team2Players[team2Players.Count - m - 1].id.Split(':')[2];

                                            StackLayout slaGrid = new StackLayout
                                            {
                                                WidthRequest = 65,
                                                HorizontalOptions = LayoutOptions.Center,
                                                Orientation = StackOrientation.Vertical,
                                                Padding = 0,
                                                Margin = 0,
                                                Spacing = 0
                                            };


                                            // The away photo uses the same size and URL pattern.
                                            // ClassId is built from the player at the mirrored
                                            // index.
                                            Image awaySlImage = new Image
                                            {
                                                Source = ImageSource.FromUri(new Uri("https://images.sportsdata.example/images/Soccer/Players/image_" + player_id + ".png")),
                                                HorizontalOptions = LayoutOptions.Center,
                                                WidthRequest = 31,
                                                HeightRequest = 28,
                                                Aspect = Aspect.Fill,
                                                ClassId = team2Players[team2Players.Count - m - 1].id + "_" + team2Players[team2Players.Count - m - 1].name
                                            };
                                            // The same shared recognizer is attached here.
                                            awaySlImage.GestureRecognizers.Add(tapPlayerImageGestureRecognizer);

                                            Frame awaySLFrame = new Frame
                                            {
                                                BorderColor = Color.DarkGoldenrod,
                                                IsClippedToBounds = true,
                                                HorizontalOptions = LayoutOptions.Center,
                                                VerticalOptions = LayoutOptions.Center,
                                                Margin = 0,
                                                Padding = 0,
                                                BackgroundColor = Color.White,
                                                Content = awaySlImage

                                            };


                                            // The name is taken from the same mirrored index as
                                            // the photo, text before the first comma.
                                            player_name = team2Players[team2Players.Count - m - 1].name.Split(',')[0];

                                            // The away label is cut to 10 characters like the
                                            // others.
                                            Label awayLabel = new Label
                                            {
                                                Text = player_name.Substring(0, player_name.Length > 10 ? 10 : player_name.Length),
                                                HeightRequest = 15,
                                                TextColor = Color.White,
                                                BackgroundColor = Color.Black,
                                                HorizontalOptions = LayoutOptions.Center,
                                                FontFamily = "FontRobotoR",
                                                FontSize = 9,

                                                Margin = 0,
                                                Padding = new Thickness(4, 1, 4, 1)
                                            };

                                            // The tile goes into the current away line, and m
                                            // counts players taken from the end.
                                            slaGrid.Children.Add(awaySLFrame);
                                            slaGrid.Children.Add(awayLabel);

                                            lineRow.Children.Add(slaGrid);
                                            m++;
                                        }
                                        awayRoot.Add(lineRow);
                                    }


                                    // The away goalkeeper's name and id are taken with the same
                                    // unconditional splits as the away outfield players.
                                    player_name = awayGK.name.Split(',')[0];
                                    player_id = awayGK.id.Split(':')[2];

                                    // This tile stack has no HeightRequest, unlike the home
                                    // goalkeeper stack.
                                    StackLayout slaRootAwayGKGrid = new StackLayout
                                    {
                                        WidthRequest = 65,
                                        HorizontalOptions = LayoutOptions.Center,
                                        Orientation = StackOrientation.Vertical,
                                        Padding = 0,
                                        Margin = 0,
                                        Spacing = 0
                                    };


                                    // The goalkeeper photo is built like the other away tiles.
                                    Image awayGKImg = new Image
                                    {
                                        Source = ImageSource.FromUri(new Uri("https://images.sportsdata.example/images/Soccer/Players/image_" + player_id + ".png")),
                                        HorizontalOptions = LayoutOptions.Center,
                                        WidthRequest = 31,
                                        HeightRequest = 28,
                                        Aspect = Aspect.Fill,
                                        ClassId = awayGK.id + "_" + awayGK.name
                                    };
                                    // The shared recognizer is attached to the goalkeeper photo as
                                    // well.
                                    awayGKImg.GestureRecognizers.Add(tapPlayerImageGestureRecognizer);

                                    // The goalkeeper frame uses the same border and clipping as
                                    // the other tiles.
                                    Frame awayGKFrame = new Frame
                                    {
                                        BorderColor = Color.DarkGoldenrod,
                                        IsClippedToBounds = true,
                                        HorizontalOptions = LayoutOptions.Center,
                                        VerticalOptions = LayoutOptions.Center,
                                        Margin = 0,
                                        Padding = 0,
                                        BackgroundColor = Color.White,
                                        Content = awayGKImg

                                    };



                                    // The goalkeeper label uses the same 10-character cut.
                                    Label awayGKlbl = new Label
                                    {
                                        Text = player_name.Substring(0, player_name.Length > 10 ? 10 : player_name.Length),
                                        HeightRequest = 15,
                                        TextColor = Color.White,
                                        BackgroundColor = Color.Black,
                                        HorizontalOptions = LayoutOptions.Center,
                                        FontFamily = "FontRobotoR",
                                        FontSize = 9,

                                        Margin = 0,
                                        Padding = new Thickness(4, 1, 4, 1)
                                    };

                                    // The goalkeeper tile is wrapped in its own centred horizontal
                                    // row.
                                    slaRootAwayGKGrid.Children.Add(awayGKFrame);
                                    slaRootAwayGKGrid.Children.Add(awayGKlbl);
                                    var stackLayoutFormationLine = new StackLayout
                                    {
                                        Orientation = StackOrientation.Horizontal
                                        ,
                                        HorizontalOptions = LayoutOptions.Center,
                                    };
                                    stackLayoutFormationLine.Children.Add(slaRootAwayGKGrid);

                                    // The goalkeeper row is added last, so the away side runs from
                                    // forwards down to the goalkeeper.
                                    awayRoot.Add(stackLayoutFormationLine);


                                    // Rows are appended to homeFormation in the order they were
                                    // built. Existing children are not removed first.
                                    foreach (var item in homeRoot)
                                    {
                                        homeFormation.Children.Add(item);
                                    }



                                    // Away rows are appended to awayFormation the same way.
                                    foreach (var item in awayRoot)
                                    {
                                        awayFormation.Children.Add(item);
                                    }


                                    // The formation area is shown only after both sides have been
                                    // fully added. An exception anywhere earlier leaves it as it
                                    // was.
                                    slFormation.IsVisible = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }


            }
        }
    }
}
