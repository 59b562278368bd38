/*
 * Builds in code the ViewCell for one head-to-head result row: an outer padded StackLayout that
 * holds a one-row, seven-column Grid of labels. Each label binds by property name to the row's
 * binding context, such as the event date, team names, scores, half-time value and match result,
 * so one layout serves every item. A single tap on the outer stack is forwarded to the owning
 * page's tappedH2h_Tapped handler. For that reason root must be assigned before LoadDataTemplate
 * is called.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest
    {
        private sealed partial class HeadToHeadRow
        {
            /// <summary>
            /// Owning page whose tappedH2h_Tapped handler is wired to every row built here. If it
            /// is still null when LoadDataTemplate runs, subscribing to Tapped throws.
            /// </summary>
            internal NewCouruselViewTest root;

            /// <summary>
            /// Each call builds a fresh cell, gesture and labels, so no view objects or registered
            /// names are shared between rows. The object return type matches the load function a
            /// DataTemplate expects.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                // Gives each cell its own name scope, so "tappedH2h", "lblResult" and
                // "lblHalfTime" can be registered once per row without clashing with the same
                // names in other rows.
                var nameScope = new NameScope();
                NameScope.SetNameScope(cell, nameScope);

                var stack = new StackLayout
                {
                    Padding = new Thickness(5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(stack, 1);
                // The row background comes from the item's itembgcolorhex property, so items can
                // be coloured individually.
                stack.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");

                // Add tap gesture to stack

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1,
                    StyleId = "tappedH2h"
                };
                ((INameScope)nameScope).RegisterName("tappedH2h", tapGesture);
                // The handler lives on the page, not the row, so all rows share one tap handler.
                tapGesture.Tapped += root.tappedH2h_Tapped;
                stack.GestureRecognizers.Add(tapGesture);

                // A single 30-unit row keeps every result line the same height.
                var grid = new Grid();

                // Add columns and rows to the grid

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // The star weights sum to 1.00 (0.14+0.26+0.05+0.02+0.05+0.26+0.22), so each
                // weight is the column's share of the width. Each team name gets 26%, and the
                // home-score, separator and away-score block together gets 12%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.26, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.26, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.22, GridUnitType.Star) });

                var lblResult = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 11,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black,
                    StyleId = "lblResult"
                };
                ((INameScope)nameScope).RegisterName("lblResult", lblResult);
                // Despite its name, lblResult displays the item's eventdate and sits in the first
                // column.
                lblResult.SetBinding(Label.TextProperty, "eventdate");

                var homeNameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12,
                    TextColor = Color.Black
                };
                // Tail truncation keeps a long name on one line within its 26% column. End
                // alignment places the name next to the home score.
                homeNameLabel.SetBinding(Label.TextProperty, "homeName");

                var scoreHomeLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                // The home score is end-aligned and the away score start-aligned, so both hug the
                // dash between them.
                scoreHomeLabel.SetBinding(Label.TextProperty, "scoreHome");

                // The separator has fixed text and no binding, so it shows on every row.
                var separatorLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    Text = "-",
                    TextColor = Color.Black
                };

                var scoreAwayLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                scoreAwayLabel.SetBinding(Label.TextProperty, "scoreAway");

                // The away name mirrors the home name: start-aligned so it sits beside the away
                // score, and truncated at the tail.
                var awayNameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12,
                    TextColor = Color.Black
                };
                awayNameLabel.SetBinding(Label.TextProperty, "awayName");

                // Groups the half-time text and the result badge in the last column, aligned to
                // the row's right edge.
                var resultStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };

                var lblHalfTime = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    FontSize = 10,
                    TextColor = Color.Black,
                    StyleId = "lblHalfTime"
                };
                ((INameScope)nameScope).RegisterName("lblHalfTime", lblHalfTime);
                // Only halftimeHome is bound here; the label shows whatever string the item
                // supplies.
                lblHalfTime.SetBinding(Label.TextProperty, "halftimeHome");
                resultStack.Children.Add(lblHalfTime);

                // The fixed 20-unit width with centred text gives the result badge the same size
                // on every row.
                var matchResultLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoR",
                    FontSize = 10,
                    TextColor = Color.White,
                    WidthRequest = 20,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                matchResultLabel.SetBinding(Label.TextProperty, "matchResult");
                matchResultLabel.SetBinding(VisualElement.BackgroundColorProperty, "matchResultColor");
                // Text, colour and visibility all come from the item, so rows whose
                // matchResultVisible is false show no badge.
                matchResultLabel.SetBinding(VisualElement.IsVisibleProperty, "matchResultVisible");
                resultStack.Children.Add(matchResultLabel);

                // Add labels to grid cells

                grid.Children.Add(lblResult, 0, 0);
                grid.Children.Add(homeNameLabel, 1, 0);
                grid.Children.Add(scoreHomeLabel, 2, 0);
                grid.Children.Add(separatorLabel, 3, 0);
                grid.Children.Add(scoreAwayLabel, 4, 0);
                grid.Children.Add(awayNameLabel, 5, 0);
                grid.Children.Add(resultStack, 6, 0);

                stack.Children.Add(grid);
                // The stack becomes the cell's root view, so the tap gesture covers the whole row.
                cell.View = stack;

                return cell;
            }
        }
    }
}
