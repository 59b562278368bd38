/*
 * Builds the cell that shows one player's statistics: a single-row grid with a wide name column
 * followed by eleven narrow stat columns, each holding a bound label. LoadDataTemplate creates the
 * grid and calls AddStatLabel once per column, then wraps the grid in a StackLayout inside a
 * ViewCell. Each label's text comes from a binding path, so values appear once the cell gets a
 * binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        private sealed partial class PlayerStatsRow
        {
            internal object LoadDataTemplate()
            {
                // One row 30 high; the columns total 150 + 11 × 50 = 700 units with indices 0 to
                // 11, matching the twelve labels added below.
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
                for (int column = 0; column < 11; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                }

                // The two paddings alternate by column: padded on even indices, narrow (no left or
                // bottom inset) on odd ones.
                var padded = new Thickness(5, 5, 5, 5);
                var narrow = new Thickness(0, 5, 5, 0);

                // The name column fills its 150 width and cuts off long names at the tail, while
                // the stat labels center within their 50 width.
                AddStatLabel(grid, 0, "PlayerName", LineBreakMode.TailTruncation, padded, LayoutOptions.Fill);

                var times = AddStatLabel(grid, 1, "Times", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);
                times.HorizontalTextAlignment = TextAlignment.Center;

                var points = AddStatLabel(grid, 2, "Points", LineBreakMode.TailTruncation, padded, LayoutOptions.CenterAndExpand);
                points.HorizontalTextAlignment = TextAlignment.Center;

                AddStatLabel(grid, 3, "Reb", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 4, "Ass", LineBreakMode.TailTruncation, padded, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 5, "Blok", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 6, "Topc", LineBreakMode.TailTruncation, padded, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 7, "Topk", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);

                var foul = AddStatLabel(grid, 8, "Foul", LineBreakMode.TailTruncation, padded, LayoutOptions.CenterAndExpand);
                foul.FontAttributes = FontAttributes.Bold;

                AddStatLabel(grid, 9, "iSayi", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 10, "uSayi", LineBreakMode.TailTruncation, padded, LayoutOptions.CenterAndExpand);
                AddStatLabel(grid, 11, "SerbestA", LineBreakMode.WordWrap, narrow, LayoutOptions.CenterAndExpand);

                var layout = new StackLayout
                {
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };
                Grid.SetRow(layout, 1);
                layout.Children.Add(grid);

                // Returned as object; the caller gets a ViewCell whose view is the stack that
                // wraps the grid.
                return new ViewCell { View = layout };
            }

            /// <summary>
            /// Creates a 12-point black label, binds its Text to the given property path, places it
            /// in the given column and adds it to the grid; it returns the label so callers can
            /// change alignment or weight.
            /// </summary>
            private static Label AddStatLabel(Grid grid, int column, string path, LineBreakMode lineBreakMode, Thickness padding, LayoutOptions horizontalOptions)
            {
                var label = new Label
                {
                    LineBreakMode = lineBreakMode,
                    FontFamily = "FontRobotoR",
                    Padding = padding,
                    HorizontalOptions = horizontalOptions,
                    FontSize = 12,
                    TextColor = Color.Black
                };
                label.SetBinding(Label.TextProperty, path);
                Grid.SetColumn(label, column);
                grid.Children.Add(label);
                return label;
            }
        }
    }
}
