/*
 * Builds the list cell for one basketball fixture: a tappable row whose background colour is
 * bound, holding a one-row grid that shows the time, home name, home score, a dash, the away
 * score, the away name and a half-time score. Every binding path resolves against the cell's
 * BindingContext, which is the item the list assigns to the row. The field root must be set before
 * LoadDataTemplate runs, because the tap handler is taken from it.
 */
namespace jalraren.Views {
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    
    
    public partial class NewBasketballLeagues : global::Xamarin.Forms.ContentPage {

        private sealed partial class FixtureRow {
            /// <summary>
            /// Owning page. The tap handler is taken from it, so a null value here makes
            /// LoadDataTemplate throw when it attaches the handler.
            /// </summary>
            internal NewBasketballLeagues root;

            /// <summary>
            /// Returns a new ViewCell on each call, so every row gets its own labels and its own
            /// name scope.
            /// </summary>
            internal object LoadDataTemplate() {
                var cell = new ViewCell();
                // Each cell gets its own scope, so the names registered below stay unique per row
                // and do not clash with the page or with other rows.
                var nameScope = new NameScope();
                NameScope.SetNameScope(cell, nameScope);

                var layout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
                layout.SetBinding(VisualElement.BackgroundColorProperty, "Itembgcolor");
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Every row's tap goes to the same page handler; the handler can only tell rows
                // apart through the sender or its binding context.
                tap.Tapped += root.TapGestureRecognizer_Tapped_7;
                layout.GestureRecognizers.Add(tap);

                var grid = new Grid();
                // Fixed 40-unit row. With word-wrapping labels inside, longer text is limited to
                // that height rather than growing the row.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                // Star widths are relative and sum to 1.33, so each column gets its weight divided
                // by 1.33. For example, a name column gets 0.33 / 1.33 ≈ 24.8%, which is about 99
                // units of a 400-unit row.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.18, GridUnitType.Star) });

                var lblResult = new Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 11,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                lblResult.SetBinding(Label.TextProperty, "Time");
                ((INameScope)nameScope).RegisterName("lblResult", lblResult);
                lblResult.StyleId = "lblResult";
                // Children.Add takes the column first, then the row, so this places the label in
                // column 0, row 0.
                grid.Children.Add(lblResult, 0, 0);

                var homeName = new Label {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(5, 5, 5, 5),
                    Margin = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 13,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                homeName.SetBinding(Label.TextProperty, "HomeName");
                grid.Children.Add(homeName, 1, 0);

                var homeScore = new Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                homeScore.SetBinding(Label.TextProperty, "HomeFTScore");
                // The score labels take their colour from EventColor instead of a fixed black.
                // This lets one item value recolour both scores together.
                homeScore.SetBinding(Label.TextColorProperty, "EventColor");
                grid.Children.Add(homeScore, 2, 0);

                var separator = new Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    Text = "-",
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                grid.Children.Add(separator, 3, 0);

                var awayScore = new Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                awayScore.SetBinding(Label.TextProperty, "AwayFTScore");
                awayScore.SetBinding(Label.TextColorProperty, "EventColor");
                grid.Children.Add(awayScore, 4, 0);

                var awayName = new Label {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(5, 5, 5, 5),
                    Margin = new Thickness(10, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 13,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                awayName.SetBinding(Label.TextProperty, "AwayName");
                grid.Children.Add(awayName, 5, 0);

                var lblHalfTime = new Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 10,
                    TextColor = Color.Black
                };
                // The last column binds only HomeHalfTimeScore, at a smaller font size of 10.
                lblHalfTime.SetBinding(Label.TextProperty, "HomeHalfTimeScore");
                ((INameScope)nameScope).RegisterName("lblHalfTime", lblHalfTime);
                lblHalfTime.StyleId = "lblHalfTime";
                grid.Children.Add(lblHalfTime, 6, 0);

                layout.Children.Add(grid);
                // The grid sits inside the stack layout, so the bound background colour and the
                // tap recogniser cover the whole row.
                cell.View = layout;
                return cell;
            }
        }
    }
}
