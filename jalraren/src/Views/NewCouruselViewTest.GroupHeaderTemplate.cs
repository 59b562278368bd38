/*
 * Builds the template for group header rows: each header is a 40-unit ViewCell whose image
 * background and centered white label share one grid cell, with the label text bound to the
 * group's groupText.
 */
using jalraren.Models;
using jalraren.Services;
using FFImageLoading;
using MarcTron.Plugin;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        private static DataTemplate CreateGroupHeaderTemplate()
        {
            // The factory runs once per header cell, so each header gets its own controls.
            return new DataTemplate(() =>
            {
                var background = new Image
                {
                    Source = "leaguesbg.png",
                    Margin = new Thickness(0, 0, 0, 0),
                    Aspect = Aspect.AspectFill,
                    MinimumHeightRequest = 40,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // Row 0, column 0 is also where the label stack lands, so the label overlays the
                // image.
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);

                var groupLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    Margin = new Thickness(2, 12, 0, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 14,
                    TextColor = Color.White
                };
                // The path resolves against each group's binding context; if no groupText exists,
                // the label stays empty.
                groupLabel.SetBinding(Label.TextProperty, "groupText");

                var labelGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // A fixed 40-unit row matches the cell height and the image's minimum height.
                labelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                labelGrid.Children.Add(groupLabel);

                var labelStack = new StackLayout();
                Grid.SetRow(labelStack, 0);
                labelStack.Children.Add(labelGrid);

                var rootGrid = new Grid();
                // Adding the background first draws it beneath the label; reversing these calls
                // would hide the text.
                rootGrid.Children.Add(background);
                rootGrid.Children.Add(labelStack);

                return new ViewCell
                {
                    Height = 40,
                    View = rootGrid
                };
            });
        }
    }
}
