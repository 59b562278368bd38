/*
 * Builds, in code, the list cell that shows one basketball match: a start time with the home and
 * away team names, two estimate texts, a pair of coloured bars sized from estimate values, and a
 * gray divider line. Each view takes its text or width from a binding on the cell's binding
 * context. Any item with Time, HomeName, AwayName, HomeEstimateT, AwayEstimateT, HomeEstimate and
 * AwayEstimate properties can therefore fill it. A tap anywhere on the cell goes to
 * TapGestureRecognizer_Tapped_11.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballLeagues : ContentPage
    {
		private ViewCell CreateMatchCell()
		{
			var cellGrid = new Grid
			{
				RowSpacing = 0,
				BackgroundColor = Color.GhostWhite
			};
			// Star heights split the cell 3:2:1:0.3. Of the 6.3 parts, the team row gets about 48%
			// and the divider row under 5%.
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			cellGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.3, GridUnitType.Star) });

			// Each call makes its own recognizer for its own grid, but every cell shares the one
			// handler.
			var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			tap.Tapped += TapGestureRecognizer_Tapped_11;
			cellGrid.GestureRecognizers.Add(tap);

			var teamsGrid = new Grid { BackgroundColor = Color.GhostWhite };
			Grid.SetRow(teamsGrid, 0);
			// These widths total 1.05 stars. The time gets about 19%, each team name about 38%,
			// and the last column, about 5%, stays empty as a right margin.
			teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
			teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
			teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
			teamsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });

			var timeLabel = new Label
			{
				Padding = new Thickness(5, 5, 0, 5),
				LineBreakMode = LineBreakMode.WordWrap,
				FontFamily = "FontRoboto",
				HorizontalOptions = LayoutOptions.StartAndExpand,
				FontSize = 11,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = Color.Black
			};
			Grid.SetColumn(timeLabel, 0);
			timeLabel.SetBinding(Label.TextProperty, "Time");
			teamsGrid.Children.Add(timeLabel);

			// The home name sits at the right edge of its column with 10 units of right padding.
			// The away name below sits at the left edge with 10 units of left padding, so the two
			// names meet at the column boundary 20 units apart. Tail truncation keeps long names
			// on one line.
			var homeLabel = new Label
			{
				Padding = new Thickness(0, 0, 10, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				FontFamily = "FontRobotoM",
				HorizontalOptions = LayoutOptions.End,
				FontSize = 13,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				TextColor = Color.Black
			};
			Grid.SetColumn(homeLabel, 1);
			homeLabel.SetBinding(Label.TextProperty, "HomeName");
			teamsGrid.Children.Add(homeLabel);

			var awayLabel = new Label
			{
				Padding = new Thickness(10, 0, 5, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				FontFamily = "FontRobotoM",
				TextColor = Color.Black,
				HorizontalOptions = LayoutOptions.Start,
				FontSize = 13,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetColumn(awayLabel, 2);
			awayLabel.SetBinding(Label.TextProperty, "AwayName");
			teamsGrid.Children.Add(awayLabel);

			cellGrid.Children.Add(teamsGrid);

			var estimateGrid = new Grid { BackgroundColor = Color.GhostWhite };
			Grid.SetRow(estimateGrid, 1);
			estimateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			estimateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			// Green for home and red for away, the same colours as the bars in row 2.
			var homeEstimateLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				TextColor = Color.FromHex("#5CB85C")
			};
			Grid.SetColumn(homeEstimateLabel, 0);
			homeEstimateLabel.SetBinding(Label.TextProperty, "HomeEstimateT");
			estimateGrid.Children.Add(homeEstimateLabel);

			var awayEstimateLabel = new Label
			{
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				TextColor = Color.FromHex("#D9534F")
			};
			Grid.SetColumn(awayEstimateLabel, 2);
			awayEstimateLabel.SetBinding(Label.TextProperty, "AwayEstimateT");
			estimateGrid.Children.Add(awayEstimateLabel);

			cellGrid.Children.Add(estimateGrid);

			// With zero spacing the two bars touch and read as one split bar. Each width is the
			// bound value taken directly as a width request. Nothing here scales it, so the values
			// must already fit the cell.
			var barStack = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				Padding = new Thickness(5, 1, 5, 1),
				BackgroundColor = Color.GhostWhite
			};
			Grid.SetRow(barStack, 2);

			var homeBar = new BoxView { BackgroundColor = Color.FromHex("#5CB85C") };
			homeBar.SetBinding(VisualElement.WidthRequestProperty, "HomeEstimate");
			barStack.Children.Add(homeBar);

			var awayBar = new BoxView { BackgroundColor = Color.FromHex("#D9534F") };
			awayBar.SetBinding(VisualElement.WidthRequestProperty, "AwayEstimate");
			barStack.Children.Add(awayBar);

			cellGrid.Children.Add(barStack);

			// The margin of 1 at top and bottom makes the line thinner than its row.
			var separator = new BoxView
			{
				Margin = new Thickness(0, 1, 0, 1),
				BackgroundColor = Color.Gray
			};
			Grid.SetRow(separator, 3);
			cellGrid.Children.Add(separator);

			return new ViewCell { View = cellGrid };
		}
	}
}
