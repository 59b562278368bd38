/*
 * Builds the row template for a list of match predictions, with kickoff time and team names, three
 * estimate texts, three coloured bars and a separator line. Each control binds by property name to
 * the item set as the cell's binding context. A tap anywhere on a row goes to
 * TapGestureRecognizer_Tapped_11. The constructor loads the XAML part of the page before setting
 * its background.
 */
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Resources;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using Plugin.DeviceInfo;
using Xamarin.Essentials;

namespace jalraren.Views
{
    public partial class Euro2020LeftPage : LeaguesPage
    {
        public Euro2020LeftPage()
        {
			// InitializeComponent has to run first so the XAML-declared elements exist. The
			// background colour set after it replaces any background the XAML gave the page.
			InitializeComponent();

			this.BackgroundColor = Color.GhostWhite;

        }

        /// <summary>
        /// The lambda passed to DataTemplate runs once for each cell the list creates, not once
        /// overall. Each row therefore gets its own controls, its own bindings and its own tap
        /// recognizer.
        /// </summary>
        private DataTemplate CreateMatchTemplate()
        {
            return new DataTemplate(() =>
            {
                var cellGrid = new Grid
                {
                    RowSpacing = 0,
                    BackgroundColor = Color.GhostWhite
                };
                // Star heights split the cell height in the ratio 3 : 2 : 1 : 0.3. Out of a total
                // of 6.3, a cell 63 units tall gives rows of 30, 20, 10 and 3 units.
                cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
                cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });

                // The recognizer is attached to the outer grid, so taps on any of the four rows
                // reach the same handler. A new recognizer is subscribed for every cell the
                // template builds.
                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tapGesture.Tapped += TapGestureRecognizer_Tapped_11;
                cellGrid.GestureRecognizers.Add(tapGesture);

                var teamsGrid = new Grid { BackgroundColor = Color.GhostWhite };
                Grid.SetRow(teamsGrid, 0);
                // The column weights add up to 1.05, so the time column gets about 19% of the
                // width and each name column about 38%. No child is placed in the fourth column,
                // so it only reserves a narrow strip on the right.
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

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
                Grid.SetColumn(timeLabel, 0);
                // The path "Time" is resolved against the row item at runtime. If the item has no
                // such property, the label stays empty and no exception is thrown.
                timeLabel.SetBinding(Label.TextProperty, "Time");
                teamsGrid.Children.Add(timeLabel);

                // The home name is pushed to the end of column 1 and the away name to the start of
                // column 2. The two names therefore meet near the boundary between the columns,
                // with padding between them. Long names are cut off at the tail instead of
                // wrapping.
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
                Grid.SetColumn(homeNameLabel, 1);
                homeNameLabel.SetBinding(Label.TextProperty, "HomeName");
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
                Grid.SetColumn(awayNameLabel, 2);
                awayNameLabel.SetBinding(Label.TextProperty, "AwayName");
                teamsGrid.Children.Add(awayNameLabel);

                cellGrid.Children.Add(teamsGrid);

                var estimatesGrid = new Grid { BackgroundColor = Color.GhostWhite };
                Grid.SetRow(estimatesGrid, 1);
                // There are three equal star columns, one third of the width each, for the home,
                // draw and away texts in that order.
                estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                estimatesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                // This colour matches the home bar below. The texts bind to the properties ending
                // in T, while the bars bind to the plain numeric properties.
                var homeEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex("#5CB85C")
                };
                Grid.SetColumn(homeEstimateLabel, 0);
                homeEstimateLabel.SetBinding(Label.TextProperty, "HomeEstimateT");
                estimatesGrid.Children.Add(homeEstimateLabel);

                var drawEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex("#292B2C")
                };
                Grid.SetColumn(drawEstimateLabel, 1);
                drawEstimateLabel.SetBinding(Label.TextProperty, "DrawEstimateT");
                estimatesGrid.Children.Add(drawEstimateLabel);

                var awayEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.FromHex("#D9534F")
                };
                Grid.SetColumn(awayEstimateLabel, 2);
                awayEstimateLabel.SetBinding(Label.TextProperty, "AwayEstimateT");
                estimatesGrid.Children.Add(awayEstimateLabel);

                cellGrid.Children.Add(estimatesGrid);

                // With spacing 0 the three bars sit flush against each other, inside 5 units of
                // padding at the left and right.
                var barsLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Padding = new Thickness(5, 1, 5, 1),
                    BackgroundColor = Color.GhostWhite
                };
                Grid.SetRow(barsLayout, 2);

                var homeBar = new BoxView { BackgroundColor = Color.FromHex("#5CB85C") };
                // The bound number is used directly as a width in layout units and is not scaled
                // to the row's width. A HomeEstimate of 40 gives a bar 40 units wide.
                homeBar.SetBinding(VisualElement.WidthRequestProperty, "HomeEstimate");
                barsLayout.Children.Add(homeBar);

                var drawBar = new BoxView { BackgroundColor = Color.FromHex("#292B2C") };
                drawBar.SetBinding(VisualElement.WidthRequestProperty, "DrawEstimate");
                barsLayout.Children.Add(drawBar);

                var awayBar = new BoxView { BackgroundColor = Color.FromHex("#D9534F") };
                awayBar.SetBinding(VisualElement.WidthRequestProperty, "AwayEstimate");
                barsLayout.Children.Add(awayBar);

                cellGrid.Children.Add(barsLayout);

                // The gray box fills the thin fourth row. Its 1-unit top and bottom margins leave
                // a sliver of that row visible above and below the line.
                var separator = new BoxView
                {
                    Margin = new Thickness(0, 1, 0, 1),
                    BackgroundColor = Color.Gray
                };
                Grid.SetRow(separator, 3);
                cellGrid.Children.Add(separator);

                // The grid is wrapped in a ViewCell because list templates must produce cells, not
                // bare views.
                return new ViewCell { View = cellGrid };
            });
        }
    }
}
