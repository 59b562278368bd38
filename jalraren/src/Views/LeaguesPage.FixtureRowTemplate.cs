/*
 * Builds the list row for one fixture in code: a single 40-unit-high grid of seven labels bound to
 * the row's data item, placed in a tappable stack layout inside a ViewCell. Bindings resolve
 * against the cell's BindingContext, so the item is expected to expose Time, HomeName,
 * HomeFTScore, AwayFTScore, AwayName, HomeHalfTimeScore, EventColor and Itembgcolor. A path the
 * item lacks leaves that property at its default. Taps anywhere on the row go to
 * TapGestureRecognizer_Tapped_7, and two labels are registered by name in a per-cell name scope.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
        /// <summary>
        /// Each call creates a fresh set of controls, so no two rows share a view and the method
        /// can serve as a template factory.
        /// </summary>
        private ViewCell CreateMatchCell()
        {
            var lblResult = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.FromRgb(0, 0, 0),
                StyleId = "lblResult",
            };
            // Column 0 shows the bound Time text. Its StyleId matches the name it is later
            // registered under in the cell's name scope.
            lblResult.SetBinding(Label.TextProperty, "Time");
            Grid.SetRow(lblResult, 0);
            Grid.SetColumn(lblResult, 0);

            var lblTeam = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5, 5, 5, 5),
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
            };
            // The home name is end-aligned with a 10-unit right margin so it sits next to the
            // score column. Tail truncation keeps long names on one line within the fixed row
            // height.
            lblTeam.SetBinding(Label.TextProperty, "HomeName");
            Grid.SetRow(lblTeam, 0);
            Grid.SetColumn(lblTeam, 1);

            var lblHomeScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            lblHomeScore.SetBinding(Label.TextProperty, "HomeFTScore");
            // Both score labels take their text colour from EventColor, so the item's value must
            // convert to a Color. Otherwise the label keeps its default colour.
            lblHomeScore.SetBinding(Label.TextColorProperty, "EventColor");
            Grid.SetRow(lblHomeScore, 0);
            Grid.SetColumn(lblHomeScore, 2);

            // The separator has fixed text and no binding, so it shows even when both scores are
            // empty.
            var lblSeparator = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Text = "-",
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
            };
            Grid.SetRow(lblSeparator, 0);
            Grid.SetColumn(lblSeparator, 3);

            var lblAwayScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            lblAwayScore.SetBinding(Label.TextProperty, "AwayFTScore");
            lblAwayScore.SetBinding(Label.TextColorProperty, "EventColor");
            Grid.SetRow(lblAwayScore, 0);
            Grid.SetColumn(lblAwayScore, 4);

            var lblAway = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5, 5, 5, 5),
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
            };
            // The away name mirrors the home name: it is start-aligned with a 10-unit left margin,
            // putting it next to the away score in column 4.
            lblAway.SetBinding(Label.TextProperty, "AwayName");
            Grid.SetRow(lblAway, 0);
            Grid.SetColumn(lblAway, 5);

            var lblHalfTime = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 10,
                TextColor = Color.FromRgb(0, 0, 0),
                StyleId = "lblHalfTime",
            };
            // Column 6 binds only HomeHalfTimeScore, so that property must already hold the full
            // text to show.
            lblHalfTime.SetBinding(Label.TextProperty, "HomeHalfTimeScore");
            Grid.SetRow(lblHalfTime, 0);
            Grid.SetColumn(lblHalfTime, 6);

            // Star widths are proportional to their sum, 1.35. For example, column 1 gets
            // 0.35/1.35, about 25.9% of the width. The 0.05 score columns get about 3.7% each.
            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) },
                },
            };
            // Cell placement comes from the Grid.SetRow and Grid.SetColumn values set earlier. The
            // order of these adds only decides which child draws on top.
            grid.Children.Add(lblResult);
            grid.Children.Add(lblTeam);
            grid.Children.Add(lblHomeScore);
            grid.Children.Add(lblSeparator);
            grid.Children.Add(lblAwayScore);
            grid.Children.Add(lblAway);
            grid.Children.Add(lblHalfTime);

            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            // The recognizer is attached to the outer stack, not the grid, so a tap on any label
            // or gap in the row raises the handler.
            tapGesture.Tapped += TapGestureRecognizer_Tapped_7;

            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // The row background comes from the item's Itembgcolor. It is bound on the stack, so
            // it fills the full width of the row.
            stack.SetBinding(VisualElement.BackgroundColorProperty, "Itembgcolor");
            stack.GestureRecognizers.Add(tapGesture);
            stack.Children.Add(grid);

            var cell = new ViewCell
            {
                View = stack
            };

            // The name scope is attached to the cell itself, so lblResult and lblHalfTime can be
            // found by name per row without colliding with other rows.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);
            ((INameScope)nameScope).RegisterName("lblResult", lblResult);
            ((INameScope)nameScope).RegisterName("lblHalfTime", lblHalfTime);

            // The cell is returned with no BindingContext. The list sets one when it shows the
            // row.
            return cell;
        }
    }
}
