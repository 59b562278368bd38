/*
 * Builds a list cell for one status entry: a one-row grid with a narrow color swatch on the left
 * and the status text on the right. Both are filled by binding to the item's BgColor and Status
 * properties.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        private sealed class StatusCellTemplate
        {
            internal object[] parentValues;
            internal NewBasketballCouruselView root;

            /// <summary>
            /// Each call builds a new set of controls, so no two rows share labels.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                // Star widths split the row 5 to 95. On a row 200 units wide, the swatch column
                // gets 10 units and the text column gets 190.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.95, GridUnitType.Star) });

                var colorLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(colorLabel, 0);
                Grid.SetColumn(colorLabel, 0);
                // This label gets no text. Only its background, taken from the item's BgColor,
                // shows, so it acts as a color swatch.
                colorLabel.SetBinding(VisualElement.BackgroundColorProperty, "BgColor");
                grid.Children.Add(colorLabel);

                var statusLabel = new Label
                {
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    FontSize = 12,
                    TextColor = Color.Black,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(statusLabel, 0);
                Grid.SetColumn(statusLabel, 1);
                // The text comes from the item's Status property and sits top-left beside the
                // swatch.
                statusLabel.SetBinding(Label.TextProperty, "Status");
                grid.Children.Add(statusLabel);

                var stack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                stack.Children.Add(grid);

                return new ViewCell { View = stack };
            }
        }

        private sealed partial class SecondCellTemplate
        {
            internal object[] parentValues;
            internal NewBasketballCouruselView root;
        }
    }
}
