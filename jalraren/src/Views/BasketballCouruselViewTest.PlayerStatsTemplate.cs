/*
 * Builds the row view for a player statistics list. LoadDataTemplate lays out a one-row grid of
 * twelve labels, each made by CreateStatLabel and bound by property path to the cell's binding
 * context. It then wraps the grid in a padded stack inside a ViewCell. The two methods share no
 * state, so each call yields a fresh, independent cell.
 */
using Xamarin.Forms;
using System.Net.NetworkInformation;
using FFImageLoading.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;

namespace jalraren.Views
{
    public partial class BasketballCouruselViewTest : ContentPage
    {
        private sealed partial class PlayerStatsTemplate
        {
            /// <summary>
            /// Returns a newly built ViewCell, typed as object, on every call.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
                // Starts at 1 because column 0 is already the 150-unit name column; eleven more
                // 50-unit columns give columns 0 to 11, so the grid is 150 + 550 = 700 units wide,
                // one column per label below.
                for (int column = 1; column < 12; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                }

                var fullPadding = new Thickness(5, 5, 5, 5);
                var sidePadding = new Thickness(0, 5, 5, 0);

                // Column indexes here must stay within 0 to 11. Even columns use full padding and
                // tail truncation, odd ones side padding and word wrap, and only the name column
                // is start-aligned.
                grid.Children.Add(CreateStatLabel(0, "PlayerName", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.StartAndExpand));
                grid.Children.Add(CreateStatLabel(1, "Times", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(2, "Points", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(3, "Reb", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(4, "Ass", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(5, "Blok", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(6, "Topc", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(7, "Topk", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));

                // Foul is the only bold label, so it is kept in a variable and styled before being
                // added.
                var foulLabel = CreateStatLabel(8, "Foul", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.CenterAndExpand);
                foulLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(foulLabel);

                grid.Children.Add(CreateStatLabel(9, "iSayi", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(10, "uSayi", LineBreakMode.TailTruncation, fullPadding, LayoutOptions.CenterAndExpand));
                grid.Children.Add(CreateStatLabel(11, "SerbestA", LineBreakMode.WordWrap, sidePadding, LayoutOptions.CenterAndExpand));

                var stack = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(stack, 1);
                stack.Children.Add(grid);

                return new ViewCell { View = stack };
            }

            /// <summary>
            /// Makes a 12-point black label whose Text is bound, not set, so it tracks the named
            /// property of whatever object the cell is bound to.
            /// </summary>
            private static Label CreateStatLabel(int column, string path, LineBreakMode lineBreakMode, Thickness padding, LayoutOptions horizontalOptions)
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
                // Column is an attached property, so it takes effect only once the label is a
                // child of the grid.
                Grid.SetColumn(label, column);
                label.SetBinding(Label.TextProperty, path);
                return label;
            }
        }
    }
}
