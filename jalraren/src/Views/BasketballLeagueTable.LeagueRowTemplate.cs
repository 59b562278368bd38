/*
 * Builds the row template for a league standings list. Each row is a vertical stack holding a
 * one-row, nine-column grid of bound cells, with a one-unit-high divider under it. A single tap on
 * a row goes to the page's TapGestureRecognizer_Tapped_1 handler. TableLabel gives every text cell
 * the same font, size and style, so each column only chooses its binding path, color, alignment,
 * wrapping and weight.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class BasketballLeagueTable : ContentPage
    {
        DataTemplate CreateLeagueRowTemplate()
        {
            // The factory lambda runs for each row the list creates, so every row gets its own
            // stack, tap recognizer and grid.
            return new DataTemplate(() =>
            {
                var row = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tap.Tapped += TapGestureRecognizer_Tapped_1;
                row.GestureRecognizers.Add(tap);

                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Star widths are relative to their sum of 0.70. For example, the team column gets
                // 0.29/0.70, about 41% of the row, and each 0.04 column gets about 6%.
                foreach (var width in new[] { 0.04, 0.05, 0.29, 0.04, 0.04, 0.04, 0.08, 0.08, 0.04 })
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                // Cells are placed by (column, row). The order here fixes which column shows which
                // bound property.
                grid.Children.Add(TableLabel("ListNum", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, true), 0, 0);

                var imgTeamFlag = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 20
                };
                // Like the labels, the image binds against the row's BindingContext, which is the
                // list item.
                imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
                grid.Children.Add(imgTeamFlag, 1, 0);

                grid.Children.Add(TableLabel("Team", Color.Black, LayoutOptions.Start, LineBreakMode.TailTruncation, false), 2, 0);
                grid.Children.Add(TableLabel("Ended", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, false), 3, 0);
                grid.Children.Add(TableLabel("Winned", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, false), 4, 0);
                grid.Children.Add(TableLabel("Lossed", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, false), 5, 0);
                grid.Children.Add(TableLabel("Golaed", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, false), 6, 0);
                grid.Children.Add(TableLabel("Eated", Color.Black, LayoutOptions.Center, LineBreakMode.NoWrap, false), 7, 0);
                // Only the Points column is red. It and ListNum are the only bold cells.
                grid.Children.Add(TableLabel("Points", Color.Red, LayoutOptions.Center, LineBreakMode.NoWrap, true), 8, 0);

                row.Children.Add(grid);

                row.Children.Add(new BoxView
                {
                    BackgroundColor = Color.FromRgb(0x7F, 0x8F, 0xA6),
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });

                return row;
            });
        }

        static Label TableLabel(string path, Color textColor, LayoutOptions horizontalOptions, LineBreakMode lineBreakMode, bool bold)
        {
            var label = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = textColor,
                HorizontalOptions = horizontalOptions,
                LineBreakMode = lineBreakMode
            };
            label.SetBinding(Label.TextProperty, path);
            // The style is a dynamic resource, so it updates if the resource changes. Values set
            // directly on the label, such as its font family, color and size, take precedence over
            // the style's setters.
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            label.FontSize = 11;
            if (bold)
            {
                label.FontAttributes = FontAttributes.Bold;
            }
            return label;
        }
    }
}
