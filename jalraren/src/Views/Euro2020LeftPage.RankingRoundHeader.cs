/*
 * Builds the two list-cell templates for this page: one for a team's standing row and one for a
 * round header. Each DataTemplate wraps a factory lambda, so every cell gets its own freshly built
 * view tree. That tree binds to the item's Rank, Id, Name, Statistcs1 and RoundName properties.
 */
using Newtonsoft.Json;
using System.Timers;
using System.Runtime.CompilerServices;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
	public partial class Euro2020LeftPage : LeaguesPage
	{
		/// <summary>
		/// Columns are star-sized 0.1, 0.1, 0.8 and 0.1, which total 1.1, so the name column takes
		/// 0.8/1.1, about 73% of the row width, and each other column takes about 9%.
		/// </summary>
		DataTemplate CreateStandingRowTemplate ()
		{
			return new DataTemplate (() => {
				var grid = new Grid {
					BackgroundColor = Color.GhostWhite,
					RowSpacing = 0,
				};
				// Rows split 79:1, so the second row, which holds only the separator, gets 1/80 of
				// the cell height.
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (79, GridUnitType.Star) });
				grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.8, GridUnitType.Star) });
				grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.1, GridUnitType.Star) });

				// A new recognizer is attached to each cell's grid, so a tap anywhere on the row
				// raises TapGestureRecognizer_Tapped_4.
				var tap = new TapGestureRecognizer ();
				tap.Tapped += TapGestureRecognizer_Tapped_4;
				grid.GestureRecognizers.Add (tap);

				var rankLabel = new Label {
					Margin = new Thickness (5, 0, 0, 0),
					TextColor = Color.Black,
					FontFamily = "FontRobotoM",
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
				};
				Grid.SetColumn (rankLabel, 0);
				rankLabel.SetBinding (Label.TextProperty, "Rank");
				grid.Children.Add (rankLabel);

				var flagImage = new Image {
					VerticalOptions = LayoutOptions.Center,
				};
				// The bound Id value is used as the image source, so the item's Id must resolve to
				// an image, such as a file name.
				flagImage.SetBinding (Image.SourceProperty, "Id");
				var flagStack = new StackLayout ();
				flagStack.Children.Add (flagImage);
				// A 30 by 30 frame with corner radius 15 gives a round badge, and zero padding
				// lets the flag fill it.
				var flagFrame = new Frame {
					VerticalOptions = LayoutOptions.Center,
					CornerRadius = 15,
					WidthRequest = 30,
					HeightRequest = 30,
					Padding = new Thickness (0),
					Content = flagStack,
				};
				Grid.SetColumn (flagFrame, 1);
				grid.Children.Add (flagFrame);

				var nameLabel = new Label {
					TextColor = Color.Black,
					FontFamily = "FontRobotoM",
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
				};
				Grid.SetColumn (nameLabel, 2);
				nameLabel.SetBinding (Label.TextProperty, "Name");
				grid.Children.Add (nameLabel);

				var statisticsLabel = new Label {
					TextColor = Color.Black,
					FontFamily = "FontRobotoM",
					HorizontalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
				};
				Grid.SetColumn (statisticsLabel, 3);
				// The binding path must match the item's property name exactly, because a path
				// with no matching property leaves the label empty without throwing.
				statisticsLabel.SetBinding (Label.TextProperty, "Statistcs1");
				grid.Children.Add (statisticsLabel);

				var separator = new BoxView {
					HeightRequest = 1,
					VerticalOptions = LayoutOptions.End,
					HorizontalOptions = LayoutOptions.Fill,
					BackgroundColor = Color.FromHex ("#7F8FA6"),
				};
				Grid.SetRow (separator, 1);
				Grid.SetColumn (separator, 0);
				// Spanning all four columns stretches the line across the full width, and End
				// alignment keeps it at the bottom of the thin second row.
				Grid.SetColumnSpan (separator, 4);
				grid.Children.Add (separator);

				return new ViewCell { View = grid };
			});
		}

		DataTemplate CreateRoundHeaderTemplate ()
		{
			return new DataTemplate (() => {
				var grid = new Grid ();

				var background = new Image {
					Source = "leaguesbg2.png",
					Margin = new Thickness (0, 0, 0, 0),
					Aspect = Aspect.AspectFill,
					MinimumHeightRequest = 60,
					HorizontalOptions = LayoutOptions.StartAndExpand,
				};
				// The background image and the stack both sit in row 0, column 0, so the round
				// label is drawn over the image.
				Grid.SetRow (background, 0);
				Grid.SetColumn (background, 0);
				grid.Children.Add (background);

				var stack = new StackLayout ();
				Grid.SetRow (stack, 0);

				var headerGrid = new Grid {
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				// The fixed 60-unit row matches the cell's Height of 60, so the centred round name
				// lines up with the cell.
				headerGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (60) });

				var roundLabel = new Label {
					FontFamily = "FontRobotoM",
					HorizontalOptions = LayoutOptions.Fill,
					HorizontalTextAlignment = TextAlignment.Center,
					FontSize = 20,
					TextColor = Color.FromHex ("#009BB4"),
					VerticalOptions = LayoutOptions.Fill,
					VerticalTextAlignment = TextAlignment.Center,
				};
				Grid.SetRow (roundLabel, 0);
				roundLabel.SetBinding (Label.TextProperty, "RoundName");
				headerGrid.Children.Add (roundLabel);

				stack.Children.Add (headerGrid);
				grid.Children.Add (stack);

				return new ViewCell {
					Height = 60,
					View = grid,
				};
			});
		}
	}
}
