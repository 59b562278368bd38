/*
 * Builds the data template for a round header cell in a Xamarin.Forms list. An image fills the
 * cell behind a centred white label that shows the item's bound RoundName, and the cell is 60
 * units high.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewBasketballLeagues : ContentPage
    {
        private DataTemplate CreateRoundTemplate()
        {
            // The factory lambda runs for each cell the list creates, so every cell gets its own
            // image, label and grids.
            return new DataTemplate(() =>
            {
                var background = new Image
                {
                    Source = "leaguesbg.png",
                    Margin = new Thickness(0, 0, 0, 0),
                    Aspect = Aspect.AspectFill,
                    MinimumHeightRequest = 60,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // Row and column 0 put the image in the same grid cell as content, and adding
                // content after it draws the label on top.
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);

                var roundLabel = new Label
                {
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 20,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Fill,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The path is resolved against each item's binding context.
                roundLabel.SetBinding(Label.TextProperty, "RoundName");
                Grid.SetRow(roundLabel, 0);

                var roundGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(60) }
                    }
                };
                roundGrid.Children.Add(roundLabel);

                var content = new StackLayout();
                Grid.SetRow(content, 0);
                content.Children.Add(roundGrid);

                var cellGrid = new Grid();
                cellGrid.Children.Add(background);
                cellGrid.Children.Add(content);

                // Height 60 matches the single 60-unit row of roundGrid, so the label's centring
                // spans the whole cell.
                return new ViewCell
                {
                    Height = 60,
                    View = cellGrid
                };
            });
        }
    }
}
