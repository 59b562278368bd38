/*
 * Builds a row template whose factory creates a padded stack, a two-column grid, an image and a
 * label for each item, binding them to the item's itembgcolor, imagePath and labelText properties
 * and wrapping them in a ViewCell.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        private DataTemplate CreateMenuItemTemplate()
        {
            // The lambda runs each time a cell is created, so no controls are shared between rows.
            return new DataTemplate(() =>
            {
                var itemLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

                var itemGrid = new Grid();
                // The grid binds the same color as its parent stack, so the whole cell, padding
                // included, shows one background.
                itemGrid.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");
                // Star widths are proportional: in a 300-unit-wide grid, 0.10 and 0.90 give 30
                // units to the icon and 270 to the text.
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.90, GridUnitType.Star) });

                var itemImage = new Image
                {
                    WidthRequest = 20,
                    Margin = new Thickness(0, 0, 0, 0),
                    MinimumHeightRequest = 16,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetColumn(itemImage, 0);
                itemImage.SetBinding(Image.SourceProperty, "imagePath");
                itemGrid.Children.Add(itemImage);

                var itemLabel = new Label
                {
                    FontSize = 14,
                    TextColor = Color.Black,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontFamily = "FontRoboto"
                };
                Grid.SetColumn(itemLabel, 1);
                itemLabel.SetBinding(Label.TextProperty, "labelText");
                itemGrid.Children.Add(itemLabel);

                itemLayout.Children.Add(itemGrid);

                return new ViewCell { View = itemLayout };
            });
        }
    }
}
