/*
 * Builds a reusable group-header template: each time the template is instantiated, the factory
 * lambda creates a fresh 40-unit-high ViewCell whose outer grid layers a background image under a
 * white label bound to the item's groupText. The method is static and keeps no state, so every
 * call returns a new, independent DataTemplate.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        private static DataTemplate CreateGroupHeaderTemplate()
        {
            // The lambda runs once per created cell, so no view instance is shared between header
            // rows.
            return new DataTemplate(() =>
            {
                global::Xamarin.Forms.Image global = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.RowDefinition rowDefinition = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.Label label = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.StackLayout stackLayout = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Grid grid1 = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.ViewCell viewCell = new global::Xamarin.Forms.ViewCell();

                // This height matches the 40 used for the image's minimum height and the inner
                // grid's single row below.
                viewCell.Height = 40d;
                // The image and the stack layout both sit in row 0, column 0 of grid1, which has
                // no row definitions, so they share one cell and the image serves as the header's
                // background.
                global.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                global.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("leaguesbg.png"));
                global.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 0d));
                global.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                global.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFill);
                global.SetValue(global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, 40d);
                global.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                grid1.Children.Add(global);
                stackLayout.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                grid.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                rowDefinition.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
                grid.RowDefinitions.Add(rowDefinition);
                label.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoB");
                label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2d, 12d, 0d, 0d));
                label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
                // The text is bound by path and resolves against the cell's BindingContext; if
                // that context has no groupText, the binding fails silently and the label stays
                // empty.
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, "groupText");
                grid.Children.Add(label);
                stackLayout.Children.Add(grid);
                // The stack layout is added after the image, so it comes later in the child order
                // and is drawn on top of it.
                grid1.Children.Add(stackLayout);
                viewCell.View = grid1;
                return viewCell;
            });
        }
    }
}
