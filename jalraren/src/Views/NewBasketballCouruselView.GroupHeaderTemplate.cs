/*
 * Builds the group header cell for a grouped list: a background image with a centered white label
 * on top, 40 units tall. The returned template's factory runs once per header cell.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.ViewModels;
using FFImageLoading.Forms;
using Plugin.MtAdmob;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        internal static DataTemplate CreateGroupHeaderTemplate()
        {
            // The lambda runs for each cell created, so every header gets its own image, label and
            // grids instead of sharing view instances.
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
                // Row 0, column 0 is also where the header stack sits, so the label is drawn over
                // the image.
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);

                var groupLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 14,
                    TextColor = Color.White
                };
                // The path resolves against the cell's binding context and is case-sensitive, so a
                // differently named property leaves the label empty.
                groupLabel.SetBinding(Label.TextProperty, "groupText");

                var headerGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Matches the ViewCell height of 40 below, keeping the label centered within the
                // band the image fills.
                headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                headerGrid.Children.Add(groupLabel);

                var headerStack = new StackLayout();
                Grid.SetRow(headerStack, 0);
                headerStack.Children.Add(headerGrid);

                var rootGrid = new Grid();
                // Later children draw on top, so the image must be added before the stack.
                rootGrid.Children.Add(background);
                rootGrid.Children.Add(headerStack);

                return new ViewCell
                {
                    Height = 40,
                    View = rootGrid
                };
            });
        }
    }
}
