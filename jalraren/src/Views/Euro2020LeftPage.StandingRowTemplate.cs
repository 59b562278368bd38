/*
 * Builds in code the visual tree for one row of a standings list: a StackLayout holding an
 * 11-column grid of bound labels and a flag image, with a 1-unit-high separator line beneath it.
 * LoadDataTemplate creates fresh views on each call and wires a tap anywhere on the row to the
 * page's TapGestureRecognizer_Tapped handler. CreateLabel gives every text cell the same font,
 * size, style and single grid row, so cells differ only in column, binding path and layout
 * options.
 */
namespace jalraren.Views
{
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    
    
    public partial class Euro2020LeftPage : LeaguesPage
    {
        
        private sealed partial class StandingRow
        {
            /// <summary>
            /// LoadDataTemplate reads this to attach the tap handler, so it must be set before a
            /// row is built or the handler lookup throws.
            /// </summary>
            internal Euro2020LeftPage root;

            internal object LoadDataTemplate()
            {
                var flagImage = new Image();
                var row = new StackLayout { Padding = new Thickness(0, 5, 0, 0) };

                // The name scope on the row lets the flag image be found as "imgTeamFlag"; its
                // StyleId takes that name only when none is set yet.
                var nameScope = new NameScope();
                NameScope.SetNameScope(row, nameScope);
                ((INameScope)nameScope).RegisterName("imgTeamFlag", flagImage);
                if (flagImage.StyleId == null)
                {
                    flagImage.StyleId = "imgTeamFlag";
                }

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The handler lives on the page, so every row shares the same handler instance.
                tapGesture.Tapped += new EventHandler(root.TapGestureRecognizer_Tapped);
                row.GestureRecognizers.Add(tapGesture);

                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                // Star widths are relative: the weights sum to 0.71, so the team column gets
                // 0.29/0.71, about 41% of the width, and each 0.04 column about 5.6%. The eleven
                // entries map to columns 0 to 10 used below.
                foreach (double width in new[] { 0.04, 0.05, 0.29, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 0.05, 0.04 })
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                Label numberLabel = CreateLabel(0, "ListNum", LayoutOptions.FillAndExpand, LayoutOptions.FillAndExpand, LineBreakMode.NoWrap);
                numberLabel.HorizontalTextAlignment = TextAlignment.Center;
                numberLabel.FontAttributes = FontAttributes.Bold;
                // The number cell's background and text colour come from the bound item, so each
                // row can be coloured by its own data.
                numberLabel.SetBinding(VisualElement.BackgroundColorProperty, "OutComeColor");
                numberLabel.SetBinding(Label.TextColorProperty, "TextColor");
                grid.Children.Add(numberLabel);

                Grid.SetRow(flagImage, 0);
                Grid.SetColumn(flagImage, 1);
                flagImage.SetBinding(Image.SourceProperty, "Flag");
                flagImage.VerticalOptions = LayoutOptions.Center;
                flagImage.HeightRequest = 20d;
                grid.Children.Add(flagImage);

                Label teamLabel = CreateLabel(2, "Team", LayoutOptions.Start, LayoutOptions.CenterAndExpand, LineBreakMode.TailTruncation);
                teamLabel.TextColor = Color.Black;
                grid.Children.Add(teamLabel);

                // Position in this array sets the column: "Ended" at index 0 goes to column 3 and
                // "Averaged" at index 6 to column 9, leaving column 10 for points; another path
                // here would share column 10.
                string[] statPaths = { "Ended", "Winned", "Drawed", "Lossed", "Golaed", "Eated", "Averaged" };
                for (int index = 0; index < statPaths.Length; index++)
                {
                    Label statLabel = CreateLabel(3 + index, statPaths[index], LayoutOptions.Center, LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap);
                    statLabel.TextColor = Color.Black;
                    grid.Children.Add(statLabel);
                }

                Label pointsLabel = CreateLabel(10, "Points", LayoutOptions.Center, LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap);
                pointsLabel.TextColor = Color.Red;
                pointsLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(pointsLabel);

                row.Children.Add(grid);

                // Added after the grid in the vertical stack, so the line is drawn under each
                // row's cells.
                var separator = new BoxView
                {
                    BackgroundColor = Color.FromRgb(127, 143, 166),
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                row.Children.Add(separator);
                return row;
            }

            private static Label CreateLabel(int column, string path, LayoutOptions horizontalOptions, LayoutOptions verticalOptions, LineBreakMode lineBreakMode)
            {
                var label = new Label
                {
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = horizontalOptions,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = verticalOptions,
                    LineBreakMode = lineBreakMode
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.SetBinding(Label.TextProperty, path);
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                // A local FontSize takes precedence over a size set by the dynamic style, so every
                // label shows at 11 whatever the resource defines.
                label.FontSize = 11d;
                return label;
            }
        }
    }
}
