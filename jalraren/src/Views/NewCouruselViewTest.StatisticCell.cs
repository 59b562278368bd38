/*
 * Builds the page from its XAML markup and supplies a static factory for list cells that compare
 * one statistic between a home and an away side. Each call to CreateStatisticCell returns a new
 * cell: a row with the two values on either side of the statistic's name, above a thin pair of
 * bars that meet in the middle. All shown data comes from bindings to the cell's binding context,
 * so each item must expose the bound property names.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
	public partial class NewCouruselViewTest : ContentPage
	{
		public NewCouruselViewTest ()
		{
			// Loads the page's XAML-defined content; the constructor sets up nothing else.
			InitializeComponent ();
		}

		private static ViewCell CreateStatisticCell ()
		{
			var valueGrid = new Grid ();
			valueGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
			// Star widths are proportional, so on a 300-unit-wide cell the columns get 60, 180 and
			// 60 units, giving the name three times the room of each value.
			valueGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.20, GridUnitType.Star) });
			valueGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.60, GridUnitType.Star) });
			valueGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.20, GridUnitType.Star) });

			var homeValueLabel = new Label {
				LineBreakMode = LineBreakMode.WordWrap,
				FontFamily = "FontRobotoR",
				HorizontalOptions = LayoutOptions.Start,
				FontSize = 16,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Black
			};
			Grid.SetRow (homeValueLabel, 0);
			Grid.SetColumn (homeValueLabel, 0);
			// Binding paths resolve against the cell's binding context; a missing property leaves
			// the label blank instead of throwing.
			homeValueLabel.SetBinding (Label.TextProperty, "hstatItem");
			valueGrid.Children.Add (homeValueLabel);

			var nameLabel = new Label {
				LineBreakMode = LineBreakMode.TailTruncation,
				FontFamily = "FontRobotoR",
				HorizontalOptions = LayoutOptions.Center,
				FontSize = 15,
				TextColor = Color.Black
			};
			Grid.SetRow (nameLabel, 0);
			Grid.SetColumn (nameLabel, 1);
			nameLabel.SetBinding (Label.TextProperty, "statName");
			valueGrid.Children.Add (nameLabel);

			var awayValueLabel = new Label {
				LineBreakMode = LineBreakMode.WordWrap,
				FontFamily = "FontRobotoR",
				HorizontalOptions = LayoutOptions.End,
				FontSize = 16,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.Black
			};
			Grid.SetRow (awayValueLabel, 0);
			Grid.SetColumn (awayValueLabel, 2);
			awayValueLabel.SetBinding (Label.TextProperty, "astatItem");
			valueGrid.Children.Add (awayValueLabel);

			// Zero spacing lets the two bars touch at the center line.
			var barGrid = new Grid {
				ColumnSpacing = 0,
				RowSpacing = 0
			};
			barGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (5) });
			barGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.50, GridUnitType.Star) });
			barGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.50, GridUnitType.Star) });

			// Rotating by 180 degrees makes this bar fill from the center toward the left edge,
			// mirroring the away bar, which fills from the center rightward.
			var homeBar = new ProgressBar {
				VerticalOptions = LayoutOptions.Start,
				ProgressColor = Color.FromHex ("#C99810"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.LightGray,
				Margin = new Thickness (0),
				Rotation = 180
			};
			// Progress is a fraction from 0 to 1, so hstatValue and astatValue must arrive already
			// scaled, not as raw counts.
			homeBar.SetBinding (ProgressBar.ProgressProperty, "hstatValue");
			Grid.SetRow (homeBar, 0);
			Grid.SetColumn (homeBar, 0);
			barGrid.Children.Add (homeBar);

			var awayBar = new ProgressBar {
				VerticalOptions = LayoutOptions.Start,
				ProgressColor = Color.FromHex ("#6AB04C"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.LightGray,
				Margin = new Thickness (0)
			};
			awayBar.SetBinding (ProgressBar.ProgressProperty, "astatValue");
			Grid.SetRow (awayBar, 0);
			Grid.SetColumn (awayBar, 1);
			barGrid.Children.Add (awayBar);

			var layout = new StackLayout {
				Padding = new Thickness (5, 5, 5, 5),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			layout.Children.Add (valueGrid);
			layout.Children.Add (barGrid);

			return new ViewCell { View = layout };
		}
	}
}
