/*
 * Builds the row template for a list of matches. Each row is a ViewCell wrapping a padded
 * StackLayout whose background is bound to the item's colour. Inside it, a single-row grid of
 * seven proportional columns holds labels for the date, home name, home score, a fixed dash, away
 * score, away name and half-time value. These labels are bound by property name to each item and
 * laid out left to right.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class EventDetailPage : ContentPage
    {
        /// <summary>
        /// Static, so it needs no page instance; the DataTemplate runs the lambda whenever a new
        /// cell is created, so every row gets its own fresh set of views.
        /// </summary>
        static DataTemplate CreateEventItemTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid grid = new Grid();

                StackLayout rowStack = new StackLayout();

                Grid.SetRow(rowStack, 1);
                // The binding path is a string resolved against each item at runtime, so a
                // misspelled or missing property leaves the default background instead of failing
                // to compile.
                rowStack.SetBinding(StackLayout.BackgroundColorProperty, "itembgcolorhex");
                rowStack.Padding = 5;
                rowStack.HorizontalOptions = LayoutOptions.FillAndExpand;

                // One row of fixed height 30, so every label shares that height whether or not its
                // text wraps.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // Star weights sum to 1.35 (0.25+0.35+0.05×3+0.35+0.25), so this date column gets
                // about 0.25/1.35 ≈ 18.5% of the width, each name column about 25.9% and each
                // score or dash column about 3.7%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });


                Label lblEventDate = new Label() { LineBreakMode = LineBreakMode.WordWrap, FontFamily = "FontRoboto", Padding = 5, HorizontalOptions = LayoutOptions.StartAndExpand, FontSize = 11, FontAttributes = FontAttributes.Bold, TextColor = new Color(0, 0, 0, 1) };

                lblEventDate.SetBinding(Label.TextProperty, "eventdate");
                Grid.SetColumn(lblEventDate, 0);
                grid.Children.Add(lblEventDate);


                // End-aligned with a 10-unit right margin so the home name sits next to its score;
                // tail truncation keeps a long name on one line.
                Label lblHomeName = new Label() { LineBreakMode = LineBreakMode.TailTruncation, FontFamily = "FontRobotoM", Padding = 5, Margin = new Thickness(0, 0, 10, 0), HorizontalOptions = LayoutOptions.End, FontSize = 13, TextColor = Color.Black };
                lblHomeName.SetBinding(Label.TextProperty, "homeName");
                Grid.SetColumn(lblHomeName, 1);
                grid.Children.Add(lblHomeName);


                Label lblScoreHome = new Label { LineBreakMode = LineBreakMode.WordWrap, FontFamily = "FontRobotoM", Padding = new Thickness(0, 5, 5, 0), FontSize = 12, HorizontalOptions = LayoutOptions.EndAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
                lblScoreHome.SetBinding(Label.TextProperty, "scoreHome");
                Grid.SetColumn(lblScoreHome, 2);
                grid.Children.Add(lblScoreHome);


                // Static text with no binding, placed in column 3 between the two scores.
                Label lblMinus = new Label { Text = "-", LineBreakMode = LineBreakMode.WordWrap, FontFamily = "FontRobotoM", Padding = new Thickness(0, 5, 5, 0), FontSize = 13, HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };

                Grid.SetColumn(lblMinus, 3);
                grid.Children.Add(lblMinus);


                Label lblScoreAway = new Label { LineBreakMode = LineBreakMode.WordWrap, FontFamily = "FontRobotoM", Padding = new Thickness(0, 5, 5, 0), FontSize = 12, HorizontalOptions = LayoutOptions.EndAndExpand, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
                lblScoreAway.SetBinding(Label.TextProperty, "scoreAway");
                Grid.SetColumn(lblScoreAway, 4);
                grid.Children.Add(lblScoreAway);


                // Mirrors the home name: start-aligned with a 10-unit left margin so it sits next
                // to the away score.
                Label lblAwayName = new Label() { LineBreakMode = LineBreakMode.TailTruncation, FontFamily = "FontRobotoM", Padding = 5, Margin = new Thickness(10, 0, 0, 0), TextColor = Color.Black, FontSize = 13, HorizontalOptions = LayoutOptions.Start };
                lblAwayName.SetBinding(Label.TextProperty, "awayName");
                Grid.SetColumn(lblAwayName, 5);
                grid.Children.Add(lblAwayName);


                Label lblHalfTime = new Label() { LineBreakMode = LineBreakMode.WordWrap, FontFamily = "FontRoboto", Padding = 5, TextColor = Color.Black, FontSize = 10, HorizontalOptions = LayoutOptions.StartAndExpand };
                // The last column shows the item's halftimeHome value in a smaller 10-point font.
                lblHalfTime.SetBinding(Label.TextProperty, "halftimeHome");
                Grid.SetColumn(lblHalfTime, 6);

                grid.Children.Add(lblHalfTime);
                // Nesting the grid in the stack lets the bound background colour show through,
                // with the stack's 5-unit padding as a border around it.
                rowStack.Children.Add(grid);

                return new ViewCell
                {
                    View = rowStack
                };
            });
        }
    }
}
