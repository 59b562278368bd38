/*
 * Shows per-group cup data: tapping one of six numbered labels highlights that group, animates
 * cup2020 and calls Cups2020. Cups2020 fetches the group's data over HTTP, splits the returned
 * strings into lists and binds them to the home, away and draw list views. The constructor hides
 * cup2020 and starts loading group 1 at once. The list fields are page state that each Cups2020
 * call replaces. CreateWeekItemCell builds a row template bound to WeekListsData3 properties, and
 * tapping a row pushes a GamesPage; the two arrow handlers show or hide groupView.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using jalraren;
using jalraren.Interfaces;
using jalraren.Popups;
using jalraren.Repository;
using jalraren.Resources;

using Plugin.InAppBilling;
using Plugin.MtAdmob;


using Newtonsoft.Json;
using System.Linq;
using System.Dynamic;
using System.Text;
using jalraren.Model;
using System.Net.Http.Headers;
using System.Net.Http;
using jalraren.Model.BookMaker;
using System.Net.WebSockets;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Euro2020Page : ContentPage
    {
        public Euro2020Page()
        {
            // InitializeComponent has to run first, because it assigns the named XAML elements
            // (cup2020, the list views, the labels) that the lines below and Cups2020 use.
            InitializeComponent();

            // cup2020 starts transparent; each group tap sets Opacity back to 1 before scaling it.
            cup2020.Opacity = 0;

           // Cups2020 is async void and is not awaited, so the constructor returns while the
           // request is still pending and the lists fill in later.
           Cups2020(1);

        }

        /// <summary>
        /// The sender is cast to Label, so this handler works only when attached to a Label. Its
        /// Text, "1" to "6", selects the group; any other text falls through to default and changes
        /// nothing.
        /// </summary>
        private async void groupView_group_4_Clicked(object sender, EventArgs e)
        {
            var mi = ((Label)sender);

            switch (mi.Text)
            {
                // Every case runs the same steps: show and recentre cup2020, give only the
                // matching groupView_group_N the selected background and set the other five to
                // white, wait for the scale animation, start the load, then colour the tapped
                // label.
                case "1":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.FromHex("#408C1D");
                    groupView_group_2.BackgroundColor = Color.White;
                    groupView_group_3.BackgroundColor = Color.White;
                    groupView_group_4.BackgroundColor = Color.White;
                    groupView_group_5.BackgroundColor = Color.White;
                    groupView_group_6.BackgroundColor = Color.White;
                    // ScaleTo is awaited, so the request for the group starts only after the
                    // animation ends. Once cup2020 is at 1.4, later taps animate from 1.4 to 1.4.
                    await cup2020.ScaleTo(1.4);
                    // Cups2020 is not awaited, so the tapped label's background on the next line
                    // is set before the response arrives.
                    Cups2020(1);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                    break;
                    case "2":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.White;
                    groupView_group_2.BackgroundColor = Color.FromHex("#408C1D");
                    groupView_group_3.BackgroundColor = Color.White;
                    groupView_group_4.BackgroundColor = Color.White;
                    groupView_group_5.BackgroundColor = Color.White;
                    groupView_group_6.BackgroundColor = Color.White;
                    await cup2020.ScaleTo(1.4);
                    Cups2020(2);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                        break;

                case "3":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.White;
                    groupView_group_2.BackgroundColor = Color.White;
                    groupView_group_3.BackgroundColor = Color.FromHex("#408C1D");
                    groupView_group_4.BackgroundColor = Color.White;
                    groupView_group_5.BackgroundColor = Color.White;
                    groupView_group_6.BackgroundColor = Color.White;
                    await cup2020.ScaleTo(1.4);
                    Cups2020(3);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                    break;

                case "4":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.White;
                    groupView_group_2.BackgroundColor = Color.White;
                    groupView_group_3.BackgroundColor = Color.White;
                    groupView_group_4.BackgroundColor = Color.FromHex("#408C1D");
                    groupView_group_5.BackgroundColor = Color.White;
                    groupView_group_6.BackgroundColor = Color.White;
                    await cup2020.ScaleTo(1.4);
                    Cups2020(4);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                    break;

                case "5":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.White;
                    groupView_group_2.BackgroundColor = Color.White;
                    groupView_group_3.BackgroundColor = Color.White;
                    groupView_group_4.BackgroundColor = Color.White;
                    groupView_group_5.BackgroundColor = Color.FromHex("#408C1D");
                    groupView_group_6.BackgroundColor = Color.White;
                    await cup2020.ScaleTo(1.4);
                    Cups2020(5);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                    break;

                case "6":

                    cup2020.Opacity = 1;
                    cup2020.TranslationX = 0;
                    groupView_group_1.BackgroundColor = Color.White;
                    groupView_group_2.BackgroundColor = Color.White;
                    groupView_group_3.BackgroundColor = Color.White;
                    groupView_group_4.BackgroundColor = Color.White;
                    groupView_group_5.BackgroundColor = Color.White;
                    groupView_group_6.BackgroundColor = Color.FromHex("#408C1D");
                    await cup2020.ScaleTo(1.4);
                    Cups2020(6);
                    mi.BackgroundColor = Color.FromHex("#FFC611");
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Cups2020 loads one group and fills the page lists. If the request, the status check or
        /// deserialization fails, the catch turns the failure into a null model, the indicator is
        /// hidden, and the previous lists stay as they were. The parsing after the null check runs
        /// outside the try.
        /// </summary>
        public async void Cups2020(int Group)
        {
            // The empty instance is always replaced, either by the deserialized result or by null
            // in the catch, so only those two outcomes reach the check below.
            CupModel cupModel = new CupModel();

            using HttpClient httpClient1 = new HttpClient
            {
                MaxResponseContentBufferSize = Int32.MaxValue,
                BaseAddress = new System.Uri(AppConnection.api)
            };

            // For Group 3 the relative path is "/api/v8/GetCupEuro2020?Group=3", resolved against
            // the BaseAddress taken from AppConnection.api. The using declaration disposes the
            // client when the method ends, after all awaits.
            string requestString1 = $"/api/v8/GetCupEuro2020?Group=" + Group;

            httpClient1.DefaultRequestHeaders.Add("Accept", "application/json");

            try
            {
                HttpResponseMessage response1 = await httpClient1.GetAsync(requestString1);
                // A non-2xx status throws here, and the catch below turns that into a null model.
                response1.EnsureSuccessStatusCode();

                // The body is read as raw bytes and always decoded as UTF-8, whatever charset the
                // response headers declare.
                var responseString1 = System.Text.Encoding.UTF8.GetString(
                    await response1.Content.ReadAsByteArrayAsync());

                // A JSON body of null also yields null and is handled like a failure.
                cupModel = JsonConvert.DeserializeObject<CupModel>(responseString1);
            }
            catch (Exception)
            {
                cupModel = null;
            }

            // Without hiding the indicator here, a failed load would leave it running.
            if (cupModel == null)
            {
                indicatorView.IsRunning = false;
                indicatorView.IsVisible = false;
                return;
            }



            // Total is read by position: entries 0, 1 and 2 are comma-separated strings for the
            // home, away and draw lists, and entry 3 is a pair joined by '/'. For example "a,b,c"
            // becomes three items. A new list replaces each field and becomes the ItemsSource, so
            // each list view gets a fresh list rather than a changed old one.
            var home = cupModel.Total[0].ToString().Split(',');
            cupListHome = home.OfType<string>().ToList();
            CupHomeListView.ItemsSource = cupListHome;
            var away = cupModel.Total[1].ToString().Split(',');
            cupListAway = away.OfType<string>().ToList();
            CupAwayListView.ItemsSource = cupListAway;
            var draw = cupModel.Total[2].ToString().Split(',');
            cupListDraw = draw.OfType<string>().ToList();
            CupDrawListView.ItemsSource = cupListDraw;
            // "12/40" splits into ["12","40"] and total keeps both parts. The string needs at
            // least one '/' so that count[1] below exists.
            var count = cupModel.Total[3].ToString().Split('/');
            total = count.ToList();


            // With "12/40" the title label shows GroupCountTitle, a space and 12, and the second
            // label shows "/ 40".
            GroupCountTitleLabel.Text = GroupCountTitle + " " + count[0]; 
            GroupCountLabel.Text = "/ " + count[1];


            // The first part of Total[3] must be integer text for Convert.ToInt32. For "0/40" this
            // block is skipped, and the three Q lists keep what an earlier call left in them,
            // which is empty on the first load. The Q lists are not bound to any view here.
            if (Convert.ToInt32(total[0]) > 0)
            {

                var homeQ = cupModel.TotalQ[0].ToString().Split(',');
                cupListHomeQ = homeQ.OfType<string>().ToList();
                var awayQ = cupModel.TotalQ[1].ToString().Split(',');
                cupListAwayQ = awayQ.OfType<string>().ToList();
                var drawQ = cupModel.TotalQ[2].ToString().Split(',');
                cupListDrawQ = drawQ.OfType<string>().ToList();

            }

            // This point is reached only after a successful parse.
            indicatorView.IsRunning = false;
            indicatorView.IsVisible = false;
        }




        /// <summary>
        /// These fields are shared page state. total holds the parts of Total[3], and the cupList
        /// fields hold the split entries of Total and TotalQ. Each Cups2020 call assigns new
        /// instances instead of clearing the old ones.
        /// </summary>
        public List<string> total = new List<string>();
        public List<string> cupListHome = new List<string>();
        public List<string> cupListAway = new List<string>();
        public List<string> cupListDraw = new List<string>();

        public List<string> cupListHomeQ = new List<string>();
        public List<string> cupListAwayQ = new List<string>();
        public List<string> cupListDrawQ = new List<string>();


        /// <summary>
        /// Row model for cells made by CreateWeekItemCell. Time, HomeName, AwayName and the three T
        /// strings feed labels, and the three double estimates become bar widths. That cell binds
        /// none of GameDate, HomePower, AwayPower or GroupName.
        /// </summary>
        public class WeekListsData3
        {
            public string HomeName { get; set; }
            public string AwayName { get; set; }
            public string GameDate { get; set; }
            public double HomePower { get; set; }
            public double AwayPower { get; set; }

            public string HomeEstimateT { get; set; }
            public string DrawEstimateT { get; set; }
            public string AwayEstimateT { get; set; }

            public double HomeEstimate { get; set; }
            public double DrawEstimate { get; set; }
            public double AwayEstimate { get; set; }
            public string Time { get; set; }
            public string GroupName { get; set; }

        }

        /// <summary>
        /// The four star rows are 3:2:1:0.3, out of 6.3 stars in total. The teams row gets about
        /// 48% of the cell height, the estimate texts about 32%, the bars about 16% and the
        /// separator about 5%.
        /// </summary>
        private ViewCell CreateWeekItemCell()
        {
            var cellGrid = new Grid
            {
                RowSpacing = 0,
                BackgroundColor = Color.GhostWhite
            };
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });

            // The recognizer sits on the outer grid, so TapGestureRecognizer_Tapped_11 receives
            // that Grid as its sender and reads the row item from the BindingContext the grid
            // inherits from the ViewCell.
            var itemTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            itemTap.Tapped += TapGestureRecognizer_Tapped_11;
            cellGrid.GestureRecognizers.Add(itemTap);

            var teamsGrid = new Grid { BackgroundColor = Color.GhostWhite };
            // The column weights add up to 1.05, so time gets about 19%, each name about 38%, and
            // the empty last column about 5% as a right-hand gap.
            teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
            teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
            teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            Grid.SetRow(teamsGrid, 0);

            var timeLabel = new Label
            {
                Padding = new Thickness(5, 5, 0, 5),
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.FromHex("#000000")
            };
            // Binding paths are plain strings that must match WeekListsData3 property names; a
            // mismatched path leaves the label empty without throwing.
            timeLabel.SetBinding(Label.TextProperty, "Time");
            Grid.SetColumn(timeLabel, 0);
            teamsGrid.Children.Add(timeLabel);

            // The home name is aligned End and the away name Start, so the two names sit against
            // the boundary between columns 1 and 2.
            var homeNameLabel = new Label
            {
                Padding = new Thickness(0, 0, 10, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.End,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            homeNameLabel.SetBinding(Label.TextProperty, "HomeName");
            Grid.SetColumn(homeNameLabel, 1);
            teamsGrid.Children.Add(homeNameLabel);

            var awayNameLabel = new Label
            {
                Padding = new Thickness(10, 0, 5, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            awayNameLabel.SetBinding(Label.TextProperty, "AwayName");
            Grid.SetColumn(awayNameLabel, 2);
            teamsGrid.Children.Add(awayNameLabel);

            cellGrid.Children.Add(teamsGrid);

            // Three equal columns put each estimate text roughly above the bar of the same colour
            // in the row below.
            var estimatesGrid = new Grid { BackgroundColor = Color.GhostWhite };
            estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Grid.SetRow(estimatesGrid, 1);

            var homeEstimateLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.FromHex("#5CB85C")
            };
            homeEstimateLabel.SetBinding(Label.TextProperty, "HomeEstimateT");
            Grid.SetColumn(homeEstimateLabel, 0);
            estimatesGrid.Children.Add(homeEstimateLabel);

            var drawEstimateLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.FromHex("#292B2C")
            };
            drawEstimateLabel.SetBinding(Label.TextProperty, "DrawEstimateT");
            Grid.SetColumn(drawEstimateLabel, 1);
            estimatesGrid.Children.Add(drawEstimateLabel);

            var awayEstimateLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.FromHex("#D9534F")
            };
            awayEstimateLabel.SetBinding(Label.TextProperty, "AwayEstimateT");
            Grid.SetColumn(awayEstimateLabel, 2);
            estimatesGrid.Children.Add(awayEstimateLabel);

            cellGrid.Children.Add(estimatesGrid);

            var estimateBars = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Padding = new Thickness(5, 1, 5, 1),
                BackgroundColor = Color.GhostWhite
            };
            Grid.SetRow(estimateBars, 2);

            var homeBar = new BoxView { BackgroundColor = Color.FromHex("#5CB85C") };
            // WidthRequest takes the raw estimate, so a HomeEstimate of 40 gives a bar 40
            // device-independent units wide. With zero spacing the three bars span the sum of the
            // three values, plus 10 units of horizontal padding.
            homeBar.SetBinding(VisualElement.WidthRequestProperty, "HomeEstimate");
            estimateBars.Children.Add(homeBar);

            var drawBar = new BoxView { BackgroundColor = Color.FromHex("#292B2C") };
            drawBar.SetBinding(VisualElement.WidthRequestProperty, "DrawEstimate");
            estimateBars.Children.Add(drawBar);

            var awayBar = new BoxView { BackgroundColor = Color.FromHex("#D9534F") };
            awayBar.SetBinding(VisualElement.WidthRequestProperty, "AwayEstimate");
            estimateBars.Children.Add(awayBar);

            cellGrid.Children.Add(estimateBars);

            // The separator has no height of its own and fills the 0.3-star row, less its 1-unit
            // top and bottom margins.
            var separator = new BoxView
            {
                Margin = new Thickness(0, 1, 0, 1),
                BackgroundColor = Color.Gray
            };
            Grid.SetRow(separator, 3);
            cellGrid.Children.Add(separator);

            return new ViewCell { View = cellGrid };
        }

        /// <summary>
        /// groupView is hidden and shown through Opacity instead of IsVisible, so it keeps its
        /// place in the layout. HideArrowButtonTapped undoes exactly these four visibility changes.
        /// </summary>
        private void ShowArrowButtonTapped(object sender, EventArgs e)
        {
            ShowArrowStackLayout.IsVisible = false;
            ShowArrowButton.IsVisible = false;
            HideArrowButton.IsVisible = true;
            HideArrowStackLayout.IsVisible = true;
            groupView.Opacity = 1;
        }

        private void HideArrowButtonTapped(object sender, EventArgs e)
        {
            ShowArrowStackLayout.IsVisible = true;
            ShowArrowButton.IsVisible = true;
            HideArrowButton.IsVisible = false;
            HideArrowStackLayout.IsVisible = false;
            groupView.Opacity = 0;
        }

        /// <summary>
        /// The sender is the outer cell grid from CreateWeekItemCell; the "as" cast leaves weekItem
        /// null if the binding context is not a WeekListsData3. A new GamesPage is then pushed onto
        /// the navigation stack.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_11(object sender, EventArgs e)
        {
            var mi = ((Grid)sender);

            WeekListsData3 weekItem = mi.BindingContext as WeekListsData3;


            await Navigation.PushAsync(new GamesPage());


        }
    }
}
