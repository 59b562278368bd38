/*
 * Builds the row template for a league header in the live scores list. Each row shows a background
 * image under a logo bound to LeagueId and a white label bound to LeagueName. Tapping anywhere on
 * the row goes to the page's TapGestureRecognizer_Tapped_5 handler.
 */
using jalraren.Helpers;
using Plugin.DeviceInfo;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiveScoresPage : ContentPage
	{
		private DataTemplate CreateLeagueItemTemplate()
		{
			// The factory runs once for each cell the list creates, so every row gets its own
			// controls and gesture recognizer.
			return new DataTemplate(() =>
			{
				var cell = new ViewCell { Height = 40 };

				var container = new Grid();
				var tapGesture = new TapGestureRecognizer();
				tapGesture.Tapped += TapGestureRecognizer_Tapped_5;
				container.GestureRecognizers.Add(tapGesture);

				var background = new Image
				{
					Source = "leaguesbg.png",
					Margin = new Thickness(0, 0, 0, 0),
					Aspect = Aspect.AspectFill,
					MinimumHeightRequest = 40,
					HorizontalOptions = LayoutOptions.Fill
				};
				// The background and the stack both sit in the container's single cell, and the
				// stack is added later, so it draws over the image.
				Grid.SetRow(background, 0);
				Grid.SetColumn(background, 0);
				container.Children.Add(background);

				var stack = new StackLayout();

				var headerGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
				// Star widths are relative: 0.08 out of 1.01 in total gives the logo column about
				// 8% of the width.
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.93, GridUnitType.Star) });

				var logo = new Image
				{
					Margin = new Thickness(10, 0, 0, 0),
					MinimumHeightRequest = 30,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					VerticalOptions = LayoutOptions.Center
				};
				// The league id itself is used as the image source.
				logo.SetBinding(Image.SourceProperty, "LeagueId");
				Grid.SetColumn(logo, 0);
				headerGrid.Children.Add(logo);

				var leagueName = new Label
				{
					FontFamily = "FontRobotoM",
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 11,
					TextColor = Color.White,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center
				};
				leagueName.SetBinding(Label.TextProperty, "LeagueName");
				Grid.SetRow(leagueName, 0);
				Grid.SetColumn(leagueName, 1);
				headerGrid.Children.Add(leagueName);

				stack.Children.Add(headerGrid);
				container.Children.Add(stack);

				cell.View = container;
				return cell;
			});
		}
	}
}
