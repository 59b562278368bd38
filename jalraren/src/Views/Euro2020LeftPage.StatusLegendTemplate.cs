/*
 * Supplies two pieces of the Euro 2020 left page: it swallows the hardware back press, and it
 * builds a list-row template that pairs a bound color swatch with a bound status text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class Euro2020LeftPage : LeaguesPage
    {

        /// <summary>
        /// Consumes the hardware back press so this page cannot be left that way; returning false
        /// would let the default navigation pop it. The close button (LeaguesPage's
        /// ToolbarItem_Clicked, modal or pushed) leaves it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// The factory lambda runs once for each cell the list creates, so every row gets its own
        /// grid and labels, and both bindings resolve against that row's item.
        /// </summary>
        private DataTemplate CreateStatusItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                // The star widths split the row in proportion, so on a 300-unit-wide row the
                // swatch gets 15 units and the text gets 285.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.95, GridUnitType.Star) });

                // This label never gets text, so only its bound background shows, as a color
                // swatch.
                var colorLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(colorLabel, 0);
                Grid.SetColumn(colorLabel, 0);
                colorLabel.SetBinding(VisualElement.BackgroundColorProperty, "BgColor");
                grid.Children.Add(colorLabel);

                // The fixed 25-unit row minus the 5-unit bottom margin leaves 20 units for this
                // 12-point text.
                var statusLabel = new Label
                {
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 12,
                    TextColor = Color.Black,
                    Margin = new Thickness(0, 0, 0, 5),
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(statusLabel, 0);
                Grid.SetColumn(statusLabel, 1);
                statusLabel.SetBinding(Label.TextProperty, "Status");
                grid.Children.Add(statusLabel);

                var stack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                stack.Children.Add(grid);

                // The grid sits inside a stack, and the cell's single View is set to that stack.
                return new ViewCell { View = stack };
            });
        }

    }
}
