/*
 * Builds the visual row used to show one team's standings entry, entirely in code and driven by
 * data binding. CreatePointRow lays out an eleven-column grid, filling column 1 with a flag image
 * and every other column with a label from CreatePointCell. A thin separator goes under the grid,
 * and a tap handler is attached to the whole row. The image is also registered in a name scope on
 * the row so it can be looked up by name later.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using jalraren.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FFImageLoading.Forms;
using Plugin.MtAdmob;

namespace jalraren.Views
{
    public partial class PointTablesPage : ContentPage
    {
        /// <summary>
        /// Relative star weights, indexed by grid column; they add up to 1.01, so the Team column's
        /// 0.30 gets roughly 30% of the row width.
        /// </summary>
        private static readonly double[] PointRowColumnWidths =
        {
            0.07, 0.06, 0.30, 0.07, 0.07, 0.07, 0.07, 0.07, 0.07, 0.08, 0.08
        };

        /// <summary>
        /// Returns a new row with no BindingContext of its own, so the bound values appear only
        /// once an item with these property names is inherited or assigned.
        /// </summary>
        private View CreatePointRow()
        {
            var rowLayout = new StackLayout
            {
                Padding = new Thickness(3)
            };

            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            // A tap anywhere on the row, separator included, reaches TapGestureRecognizer_Tapped
            // with the row layout as sender.
            tapGesture.Tapped += TapGestureRecognizer_Tapped;
            rowLayout.GestureRecognizers.Add(tapGesture);

            var grid = new Grid();
            // Every cell is placed in this auto-height row, so the row grows to fit the tallest
            // wrapped label.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            foreach (double width in PointRowColumnWidths)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            }

            var listNumLabel = CreatePointCell(0, "ListNum", LayoutOptions.Center, LineBreakMode.WordWrap);
            listNumLabel.FontAttributes = FontAttributes.Bold;
            grid.Children.Add(listNumLabel);

            var imgTeamFlag = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 20
            };
            imgTeamFlag.StyleId = "imgTeamFlag";
            imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
            Grid.SetRow(imgTeamFlag, 0);
            Grid.SetColumn(imgTeamFlag, 1);
            grid.Children.Add(imgTeamFlag);

            grid.Children.Add(CreatePointCell(2, "Team", LayoutOptions.Start, LineBreakMode.TailTruncation));
            grid.Children.Add(CreatePointCell(3, "Ended", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(4, "Winned", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(5, "Drawed", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(6, "Lossed", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(7, "Golaed", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(8, "Eated", LayoutOptions.Center, LineBreakMode.WordWrap));
            grid.Children.Add(CreatePointCell(9, "Averaged", LayoutOptions.Center, LineBreakMode.WordWrap));

            var pointsLabel = CreatePointCell(10, "Points", LayoutOptions.Center, LineBreakMode.WordWrap);
            // Set after the helper so it replaces the black text colour with red.
            pointsLabel.TextColor = Color.Red;
            pointsLabel.FontAttributes = FontAttributes.Bold;
            grid.Children.Add(pointsLabel);

            rowLayout.Children.Add(grid);

            var separator = new BoxView
            {
                BackgroundColor = Color.FromRgb(0x7F, 0x8F, 0xA6),
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            rowLayout.Children.Add(separator);

            // The name scope lets FindByName("imgTeamFlag") on this row return the image, much as
            // x:Name would in XAML.
            var nameScope = new NameScope();
            NameScope.SetNameScope(rowLayout, nameScope);
            ((INameScope)nameScope).RegisterName("imgTeamFlag", imgTeamFlag);

            return rowLayout;
        }

        /// <summary>
        /// Creates a label in grid row 0 at the given column, with its Text bound to bindingPath.
        /// </summary>
        private static Label CreatePointCell(int column, string bindingPath, LayoutOptions horizontalOptions, LineBreakMode lineBreakMode)
        {
            var label = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = Color.Black,
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = horizontalOptions,
                LineBreakMode = lineBreakMode,
                FontSize = 12
            };
            label.SetBinding(Label.TextProperty, bindingPath);
            // Values set directly on the label, such as FontSize and TextColor, take precedence
            // over this style's setters, so the style only supplies properties not set here.
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            return label;
        }
    }
}
