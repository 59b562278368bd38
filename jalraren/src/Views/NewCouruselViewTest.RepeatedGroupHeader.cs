/*
 * Builds a DataTemplate whose factory creates a fresh header cell for each group: a background
 * image with a bold white title laid over it, both in the same grid cell. The title text comes
 * from each group's groupText through data binding.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCouruselViewTest : ContentPage
    {
        private DataTemplate CreateGroupHeaderTemplate()
        {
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
                // Row 0 and column 0 are also the defaults, so the image shares rootGrid's only
                // cell with headerStack.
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
                // The path is resolved against each cell's BindingContext; a group object without
                // groupText leaves the label blank.
                groupLabel.SetBinding(Label.TextProperty, "groupText");

                var headerGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions = { new RowDefinition { Height = 40 } }
                };
                headerGrid.Children.Add(groupLabel);

                var headerStack = new StackLayout();
                Grid.SetRow(headerStack, 0);
                headerStack.Children.Add(headerGrid);

                var rootGrid = new Grid();
                // The image is added first so it draws underneath; children added later draw on
                // top.
                rootGrid.Children.Add(background);
                rootGrid.Children.Add(headerStack);

                // Height 40 matches headerGrid's single 40-unit row.
                return new ViewCell
                {
                    Height = 40,
                    View = rootGrid
                };
            });
        }
    }
}
