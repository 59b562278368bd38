/*
 * Builds a list-cell template for a status legend, where each row shows a narrow coloured swatch
 * beside its status text. The swatch takes its colour from the item's BgColor and the text from
 * Status, so bound items must expose both. The lambda runs each time a cell is created, so rows
 * never share views.
 */
using jalraren.Resources;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Lottie.Forms;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Connectivity;

namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
        internal static DataTemplate CreateStatusLegendTemplate()
        {
            return new DataTemplate(() =>
            {
                var rowGrid = new Grid();
                // The row height is fixed at 25, and each label's bottom margin of 5 leaves about
                // 20 units of visible height.
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
                // The star widths 0.05 and 0.95 split the row 1:19. On a 200-unit row, for
                // example, the swatch gets 10 units and the text gets 190.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.95, GridUnitType.Star) });

                var colorLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 5)
                };
                Grid.SetRow(colorLabel, 0);
                Grid.SetColumn(colorLabel, 0);
                // This label never gets text, so only its bound background shows, which makes it
                // the colour swatch.
                colorLabel.SetBinding(VisualElement.BackgroundColorProperty, "BgColor");
                rowGrid.Children.Add(colorLabel);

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
                rowGrid.Children.Add(statusLabel);

                var cellLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                cellLayout.Children.Add(rowGrid);

                // Wrapping the layout in a ViewCell is what lets a ListView use this template.
                return new ViewCell { View = cellLayout };
            });
        }
    }
}
