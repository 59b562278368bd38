/*
 * Builds, in code, the cell template for one match row in the leagues list and hands it back as a
 * ViewCell. The outer grid stacks four rows: kickoff time and team names, three text estimates,
 * three coloured bars whose widths come from the estimates, and a gray separator. Every label and
 * bar reads its value through a string-named binding on the row's data item, so text and widths
 * follow whatever object the list assigns as BindingContext. Tapping anywhere on the row calls the
 * page's handler through the root reference, so root must be set before a template is loaded.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
        private sealed partial class LiveFlowCellTemplate
        {
            /// <summary>
            /// Owning page, used only to reach its tap handler; if it is still null when
            /// LoadDataTemplate runs, subscribing to Tapped throws before any view is returned.
            /// </summary>
            internal LeaguesPage root;

            /// <summary>
            /// Each call builds a fresh, independent view tree, so every cell the list creates gets
            /// its own controls and its own gesture recognizer. The result is typed as object but
            /// is always a ViewCell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var matchGrid = new Grid
                {
                    RowSpacing = 0,
                    BackgroundColor = Color.GhostWhite
                };
                // Star heights 3, 2, 1 and 0.3 share the row's height in proportion: of 6.3 parts,
                // the names row gets about 48%, the estimate text about 32%, the bars about 16%
                // and the separator about 5%.
                matchGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("3*") });
                matchGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("2*") });
                matchGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                matchGrid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.3*") });

                var tapGesture = new TapGestureRecognizer();
                // Every cell adds its own recognizer, but all of them feed the same page handler,
                // which gets the tapped matchGrid as sender and can reach the item through its
                // BindingContext.
                tapGesture.Tapped += root.TapGestureRecognizer_Tapped_11;
                tapGesture.NumberOfTapsRequired = 1;
                matchGrid.GestureRecognizers.Add(tapGesture);

                var teamsGrid = new Grid
                {
                    BackgroundColor = Color.GhostWhite
                };
                Grid.SetRow(teamsGrid, 0);
                // Column weights total 1.05, so time takes about 19%, each team name about 38%,
                // and the last 0.05 column, which holds nothing, about 5% as right-hand space.
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.2*") });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.4*") });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.4*") });
                teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.05*") });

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
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetColumn(timeLabel, 0);
                // Binding paths are plain strings resolved against the item at runtime; a
                // misspelled or missing property leaves the label empty rather than failing.
                timeLabel.SetBinding(Label.TextProperty, "Time");
                teamsGrid.Children.Add(timeLabel);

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
                // Home name is pushed right and away name left in the next column, so the two
                // names meet near the centre with 10 units of padding on each side, a 20-unit gap.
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

                matchGrid.Children.Add(teamsGrid);

                var estimateGrid = new Grid
                {
                    BackgroundColor = Color.GhostWhite
                };
                Grid.SetRow(estimateGrid, 1);
                // Three equal columns line up the home, draw and away texts above the bars of the
                // same colours.
                estimateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                estimateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                estimateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });

                var homeEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = new Color(0.3607843220233917, 0.7215686440467834, 0.3607843220233917, 1)
                };
                Grid.SetColumn(homeEstimateLabel, 0);
                // The estimate labels bind to the T-suffixed properties, while the bars below bind
                // to the unsuffixed ones, so shown text and bar length come from separate members
                // of the item.
                homeEstimateLabel.SetBinding(Label.TextProperty, "HomeEstimateT");
                estimateGrid.Children.Add(homeEstimateLabel);

                var drawEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = new Color(0.16078431904315948, 0.16862745583057404, 0.1725490242242813, 1)
                };
                Grid.SetColumn(drawEstimateLabel, 1);
                drawEstimateLabel.SetBinding(Label.TextProperty, "DrawEstimateT");
                estimateGrid.Children.Add(drawEstimateLabel);

                var awayEstimateLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = new Color(0.8509804010391235, 0.32549020648002625, 0.30980393290519714, 1)
                };
                Grid.SetColumn(awayEstimateLabel, 2);
                awayEstimateLabel.SetBinding(Label.TextProperty, "AwayEstimateT");
                estimateGrid.Children.Add(awayEstimateLabel);

                matchGrid.Children.Add(estimateGrid);

                // Zero spacing keeps the three bars flush, so they read as one segmented strip
                // starting 5 units in from the left.
                var estimateBars = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Padding = new Thickness(5, 1, 5, 1),
                    BackgroundColor = Color.GhostWhite
                };
                Grid.SetRow(estimateBars, 2);

                var homeBar = new BoxView
                {
                    BackgroundColor = new Color(0.3607843220233917, 0.7215686440467834, 0.3607843220233917, 1)
                };
                // The bound value is taken as a width in layout units, not as a share of the row:
                // values 50, 20 and 30 give bars 50, 20 and 30 units wide laid left to right.
                homeBar.SetBinding(VisualElement.WidthRequestProperty, "HomeEstimate");
                estimateBars.Children.Add(homeBar);

                var drawBar = new BoxView
                {
                    BackgroundColor = new Color(0.16078431904315948, 0.16862745583057404, 0.1725490242242813, 1)
                };
                drawBar.SetBinding(VisualElement.WidthRequestProperty, "DrawEstimate");
                estimateBars.Children.Add(drawBar);

                var awayBar = new BoxView
                {
                    BackgroundColor = new Color(0.8509804010391235, 0.32549020648002625, 0.30980393290519714, 1)
                };
                awayBar.SetBinding(VisualElement.WidthRequestProperty, "AwayEstimate");
                estimateBars.Children.Add(awayBar);

                matchGrid.Children.Add(estimateBars);

                // With a 0.3* row and 1 unit of margin above and below, the gray box shows as a
                // thin divider between consecutive matches.
                var separator = new BoxView
                {
                    Margin = new Thickness(0, 1, 0, 1),
                    BackgroundColor = Color.Gray
                };
                Grid.SetRow(separator, 3);
                matchGrid.Children.Add(separator);

                // Wrapping the grid in a ViewCell is what lets a list view use the result as one
                // row.
                var cell = new ViewCell
                {
                    View = matchGrid
                };
                return cell;
            }
        }
    }
}
