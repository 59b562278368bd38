/*
 * Builds a reusable list-row template for the substitutes header, where a localized white title
 * sits over a stretched background image. Each time a cell is realised, the factory lambda creates
 * new view objects, so no view is shared between rows.
 */
namespace jalraren.Views
{
    using jalraren.Resources;
    using Plugin.Connectivity;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class NewCouruselViewTest : ContentPage
    {
        private static DataTemplate CreateSubstitutesHeaderTemplate()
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
                // Row and column 0 are the defaults, but setting them here makes clear that the
                // image shares its cell with the title stack.
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);

                var titleLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    Margin = new Thickness(2, 12, 0, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 14,
                    TextColor = Color.White,
                    Text = AppResources.YEDEKLER
                };

                var titleGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // A single fixed 40-unit row keeps the label inside the header band.
                titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                titleGrid.Children.Add(titleLabel);

                var titleStack = new StackLayout();
                Grid.SetRow(titleStack, 0);
                titleStack.Children.Add(titleGrid);

                var rootGrid = new Grid();
                // The background is added first so the title stack, placed in the same cell
                // afterwards, draws on top of it.
                rootGrid.Children.Add(background);
                rootGrid.Children.Add(titleStack);

                // A height of 40 matches the title grid's row and the image's minimum height, so
                // the header stays one 40-unit band.
                return new ViewCell
                {
                    Height = 40,
                    View = rootGrid
                };
            });
        }
    }
}
