/*
 * Builds a group-header list cell in code, with no XAML template behind it. A background image and
 * a stack layout share the single cell of an outer grid, so the later-added stack, which holds a
 * title grid with a white centered label bound to groupText, draws over the image.
 */
namespace jalraren.Views
{
    using jalraren.Resources;
    using jalraren.Views;
    using FFImageLoading.Forms;
    using System.Net.Http;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Xaml.Diagnostics;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\EventDetailPage.xaml")]
    public partial class EventDetailPage : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Each call returns a fresh cell, and the label shows the groupText value of whatever
        /// binding context the list assigns to it.
        /// </summary>
        private ViewCell CreateGroupHeaderCell()
        {
            var cell = new ViewCell
            {
                Height = 40d
            };

            var outerGrid = new Grid();

            var background = new Image
            {
                Source = "leaguesbg.png",
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Aspect = Aspect.AspectFill,
                MinimumHeightRequest = 40d,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 0);
            outerGrid.Children.Add(background);

            var stack = new StackLayout();
            // No column is set, so the stack uses the default column 0 and overlays the background
            // added before it.
            Grid.SetRow(stack, 0);

            var titleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The single 40-unit row matches the cell height, and the label's 12-unit top margin
            // moves the text down within that row.
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40d) });

            var title = new Label
            {
                FontFamily = "FontRobotoB",
                Margin = new Thickness(2d, 12d, 0d, 0d),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14d,
                TextColor = Color.White
            };
            title.SetBinding(Label.TextProperty, "groupText");

            titleGrid.Children.Add(title);
            stack.Children.Add(titleGrid);
            outerGrid.Children.Add(stack);

            cell.View = outerGrid;
            return cell;
        }
    }
}
