/*
 * Builds the row template for a list of status items: each row shows a coloured marker strip
 * beside the item's status text, both taken from bindings on that item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
		private DataTemplate CreateStatusItemTemplate()
		{
			// The factory runs once per cell created, so every row gets its own labels bound to
			// its own item's BgColor and Status values.
			return new DataTemplate(() => {

				Label markerLabel = new Label { FontFamily = "FontRobotoB", HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Margin = new Thickness(0, 0, 0, 5) };
				// The marker has no text bound, so it shows only as a block filled with BgColor.
				markerLabel.SetBinding(VisualElement.BackgroundColorProperty, "BgColor");
				Grid.SetRow(markerLabel, 0);
				Grid.SetColumn(markerLabel, 0);

				Label statusLabel = new Label { FontFamily = "FontRobotoR", HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, VerticalTextAlignment = TextAlignment.Start, HorizontalTextAlignment = TextAlignment.Start, FontSize = 12, TextColor = Color.Black, Margin = new Thickness(0, 0, 0, 5), BackgroundColor = Color.Transparent };
				statusLabel.SetBinding(Label.TextProperty, "Status");
				Grid.SetRow(statusLabel, 0);
				Grid.SetColumn(statusLabel, 1);

				// The star widths split the row in a 0.05:0.95 ratio; a 400-unit row gives the
				// marker 20 and the text 380.
				Grid statusGrid = new Grid
				{
					RowDefinitions = {
				new RowDefinition {Height = new GridLength(25)},
			},

					ColumnDefinitions = {
				new ColumnDefinition {Width = new GridLength(0.05,GridUnitType.Star)},
				new ColumnDefinition{Width = new GridLength(0.95,GridUnitType.Star)},

			},
					Children =
						{
							markerLabel,
							statusLabel
						}

				};

				StackLayout statusLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Children = { statusGrid }
				};

				// ViewCell wraps the layout so the template yields a cell rather than a bare view.
				return new ViewCell { View = statusLayout };

			});

		}
    }
}
