/*
 * Builds the row template for a list: each row is a padded StackLayout holding a two-column Grid,
 * with an icon bound to "imagePath" and a label bound to "labelText", and both containers'
 * backgrounds bound to "itembgcolor".
 */
using jalraren.Resources;
using Xamarin.Forms;
namespace jalraren.Views;

public partial class NewBasketballCouruselView : ContentPage
{
	private DataTemplate CreateListItemTemplate()
	{
		// The factory lambda runs for each row created, so every cell gets its own views.
		return new DataTemplate(() =>
		{
			var itemLayout = new StackLayout
			{
				Padding = new Thickness(5, 5, 5, 5),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

			var itemGrid = new Grid();
			itemGrid.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");
			// Star widths are relative, so 0.10 and 0.90 split the row one part icon to nine parts
			// text.
			itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
			itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.90, GridUnitType.Star) });

			var itemImage = new Image
			{
				WidthRequest = 20,
				Margin = new Thickness(0, 0, 0, 0),
				MinimumHeightRequest = 16,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			Grid.SetColumn(itemImage, 0);
			itemImage.SetBinding(Image.SourceProperty, "imagePath");
			itemGrid.Children.Add(itemImage);

			var itemLabel = new Label
			{
				FontSize = 14,
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				FontFamily = "FontRobotoR"
			};
			Grid.SetColumn(itemLabel, 1);
			itemLabel.SetBinding(Label.TextProperty, "labelText");
			itemGrid.Children.Add(itemLabel);

			itemLayout.Children.Add(itemGrid);

			// The layout is wrapped in a ViewCell, the cell type ListView and TableView templates
			// require.
			return new ViewCell { View = itemLayout };
		});
	}
}
