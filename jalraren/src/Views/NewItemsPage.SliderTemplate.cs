/*
 * Builds an item template: a 200-unit-high image that fills its width, is bound to each item's
 * ImageUrl, and passes single taps to TapGestureRecognizer_Tapped_1.
 */
using global::System;
using global::Xamarin.Forms;
namespace jalraren.Views
{
	public partial class NewItemsPage : ContentPage
	{
		private DataTemplate CreateImageItemTemplate()
		{
			// The lambda runs for each created item, so each image gets its own tap recognizer.
			return new DataTemplate(() =>
			{
				Image image = new Image
				{
					Aspect = Aspect.Fill,
					HeightRequest = 200.0,
					HorizontalOptions = LayoutOptions.Fill
				};
				image.SetBinding(Image.SourceProperty, "ImageUrl");

				TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer
				{
					NumberOfTapsRequired = 1
				};
				tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped_1;
				image.GestureRecognizers.Add(tapGestureRecognizer);

				return image;
			});
		}
	}
}
