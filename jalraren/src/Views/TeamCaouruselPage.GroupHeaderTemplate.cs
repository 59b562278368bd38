/*
 * Builds the template for group header rows in a grouped list on the team carousel page. Each
 * header is a 40-unit-high cell with a background image and a centred white label, bound to the
 * group's text, drawn over it.
 */
namespace jalraren.Views {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class TeamCaouruselPage : global::Xamarin.Forms.ContentPage {
        
        private global::Xamarin.Forms.DataTemplate CreateGroupHeaderTemplate() {
            // The factory lambda runs for every header cell created, so each header gets its own
            // image, label and grids.
            return new global::Xamarin.Forms.DataTemplate(() => {
                var background = new Image {
                    Source = ImageSource.FromFile("leaguesbg.png"),
                    Margin = new Thickness(0, 0, 0, 0),
                    Aspect = Aspect.AspectFill,
                    MinimumHeightRequest = 40,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // Row 0, column 0 is the same cell that titleStack occupies, so the image and the
                // label overlap rather than stack.
                Grid.SetRow(background, 0);
                Grid.SetColumn(background, 0);
                
                var groupLabel = new Label {
                    FontFamily = "FontRobotoB",
                    Margin = new Thickness(2, 12, 0, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 14,
                    TextColor = Color.White
                };
                // The path is resolved against each header's binding context; if it has no
                // groupText property, the label stays empty.
                groupLabel.SetBinding(Label.TextProperty, "groupText");
                
                var titleGrid = new Grid {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                titleGrid.Children.Add(groupLabel);
                
                var titleStack = new StackLayout();
                Grid.SetRow(titleStack, 0);
                titleStack.Children.Add(titleGrid);
                
                var rootGrid = new Grid();
                // Children added later are drawn on top, so the background must be added before
                // titleStack.
                rootGrid.Children.Add(background);
                rootGrid.Children.Add(titleStack);
                
                return new ViewCell {
                    Height = 40,
                    View = rootGrid
                };
            });
        }
    }
}
