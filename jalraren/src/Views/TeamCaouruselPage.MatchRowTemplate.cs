/*
 * Builds the row shown for each match in a list: a ViewCell whose padded StackLayout holds a
 * one-row, eight-column Grid of labels bound by property name to the row's item. The constructor
 * only loads the XAML part, while CreateMatchTemplate returns a DataTemplate whose factory lambda
 * creates a fresh set of controls for each row, including its own tap recognizer wired to
 * tappedH2h_Tapped. Every binding is a string path (eventdate, homeName, scoreHome, scoreAway,
 * awayName, halftimeHome, resulttext, resultbackground, itembgcolorhex), so item property names
 * must match exactly or that value simply does not appear.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamCaouruselPage : ContentPage
    {
        public TeamCaouruselPage()
        {
            // Must run first so that elements declared in the XAML part exist before anything on
            // the page touches them.
            InitializeComponent ();
        }

        /// <summary>
        /// Nothing is built here: the lambda passed to DataTemplate runs later, once for each row
        /// the list creates, so no controls are shared between rows.
        /// </summary>
        private DataTemplate CreateMatchTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new ViewCell();

                var container = new StackLayout
                {
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(container, 1);
                // The row background comes from the item, so each match row can carry its own
                // color independently of its neighbours.
                container.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");

                // A new recognizer per row means the Tapped sender is this row's container, whose
                // BindingContext is the tapped item; the StyleId tags which recognizer fired.
                var tappedH2h = new TapGestureRecognizer { NumberOfTapsRequired = 1, StyleId = "tappedH2h" };
                tappedH2h.Tapped += tappedH2h_Tapped;
                container.GestureRecognizers.Add(tappedH2h);

                var grid = new Grid();
                // A single fixed row of 30 units, so every child below is placed in row 0 and long
                // text cannot grow the row.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // Star widths are relative weights that sum to 1.50, so a 0.35 name column gets
                // about 23% of the width, each 0.05 score column about 3.3%, and the 0.10
                // separator and badge columns about 6.7% each.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });

                // Column 0 shows the event date, bold at 11 and allowed to wrap inside its narrow
                // column.
                var lblResult = new SRLabel
                {
                    StyleId = "lblResult",
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 11,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetRow(lblResult, 0);
                Grid.SetColumn(lblResult, 0);
                lblResult.SetBinding(Label.TextProperty, "eventdate");
                grid.Children.Add(lblResult);

                // Tail truncation keeps a long home name on one line in column 1; End alignment
                // plus the 10-unit right margin keep it next to, but clear of, the home score.
                var homeName = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(5),
                    Margin = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 13,
                    TextColor = Color.Black
                };
                Grid.SetRow(homeName, 0);
                Grid.SetColumn(homeName, 1);
                homeName.SetBinding(Label.TextProperty, "homeName");
                grid.Children.Add(homeName);

                // The home score sits at the right edge of column 2 so it lines up against the
                // separator.
                var homeScore = new SRLabel
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetRow(homeScore, 0);
                Grid.SetColumn(homeScore, 2);
                homeScore.SetBinding(Label.TextProperty, "scoreHome");
                grid.Children.Add(homeScore);

                // The separator has fixed text and no binding, so it appears even when both scores
                // are empty.
                var separator = new SRLabel
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    Text = "-",
                    TextColor = Color.Black
                };
                Grid.SetRow(separator, 0);
                Grid.SetColumn(separator, 3);
                grid.Children.Add(separator);

                var awayScore = new SRLabel
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetRow(awayScore, 0);
                Grid.SetColumn(awayScore, 4);
                awayScore.SetBinding(Label.TextProperty, "scoreAway");
                grid.Children.Add(awayScore);

                // Mirrors the home name: Start alignment and a 10-unit left margin place it just
                // right of the away score in column 5.
                var awayName = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(5),
                    Margin = new Thickness(10, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 13,
                    TextColor = Color.Black
                };
                Grid.SetRow(awayName, 0);
                Grid.SetColumn(awayName, 5);
                awayName.SetBinding(Label.TextProperty, "awayName");
                grid.Children.Add(awayName);

                // Column 6 is filled from halftimeHome only, in a smaller 10-point font than the
                // scores.
                var lblHalfTime = new SRLabel
                {
                    StyleId = "lblHalfTime",
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 10,
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetRow(lblHalfTime, 0);
                Grid.SetColumn(lblHalfTime, 6);
                lblHalfTime.SetBinding(Label.TextProperty, "halftimeHome");
                grid.Children.Add(lblHalfTime);

                // Wrapping the badge in a centered StackLayout keeps the fixed 20 by 20 badge in
                // the middle of column 7 whatever width that column ends up with.
                var resultHolder = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(resultHolder, 0);
                Grid.SetColumn(resultHolder, 7);

                var resultBadge = new Label
                {
                    FontFamily = "FontRobotoR",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 10,
                    TextColor = Color.White,
                    LineHeight = 0,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    WidthRequest = 20,
                    HeightRequest = 20
                };
                // Both the badge text and its background are bound, so the item supplies the
                // result text and the color behind it together.
                resultBadge.SetBinding(Label.TextProperty, "resulttext");
                resultBadge.SetBinding(VisualElement.BackgroundColorProperty, "resultbackground");
                resultHolder.Children.Add(resultBadge);
                grid.Children.Add(resultHolder);

                // The grid is added to the container last, and the container becomes the cell's
                // View before the cell is returned to the list.
                container.Children.Add(grid);
                cell.View = container;
                return cell;
            });
        }
    }
}
