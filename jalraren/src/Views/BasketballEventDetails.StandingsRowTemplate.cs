/*
 * Builds, in code, the list-cell template for one row of a basketball standings table.
 * LoadDataTemplate creates a ViewCell whose StackLayout holds a nine-column grid and a thin
 * separator line. CreateCell makes each grid label and binds its text to one property of the row's
 * binding context, so the cell shows whichever item the list assigns it.
 */
using jalraren.Models;
using jalraren.Resources;
using jalraren.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
	public partial class BasketballEventDetails : ContentPage
	{
		private sealed partial class StandingsRowTemplate
		{
			internal object LoadDataTemplate()
			{
				var cell = new ViewCell();

				var container = new StackLayout
				{
					Padding = new Thickness(3),
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// Binds to the item's "itembgcolor" property, so each item sets its own row shade.
				container.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

				var grid = new Grid();
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				// Only row 0 receives labels, so this star row stays empty and takes any leftover
				// height.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
				// Star widths are relative and sum to 1.66, so the team column gets 0.60/1.66 of
				// the grid (about 36%) and each 0.12 column about 7%.
				foreach (var width in new[] { 0.15, 0.60, 0.12, 0.12, 0.12, 0.10, 0.15, 0.15, 0.15 })
				{
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
				}

				grid.Children.Add(CreateCell(0, "ListNum", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black, true));
				grid.Children.Add(CreateCell(1, "Team", LayoutOptions.Start, LineBreakMode.TailTruncation, Color.Black, false));
				grid.Children.Add(CreateCell(2, "Ended", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				grid.Children.Add(CreateCell(3, "Winned", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				grid.Children.Add(CreateCell(4, "Drawed", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				grid.Children.Add(CreateCell(5, "Lossed", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				grid.Children.Add(CreateCell(6, "Golaed", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				grid.Children.Add(CreateCell(7, "Eated", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Black, false));
				// Only the points column is red, and it is bold like the list number.
				grid.Children.Add(CreateCell(8, "Points", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap, Color.Red, true));

				container.Children.Add(grid);

				var separator = new BoxView
				{
					BackgroundColor = Color.FromHex("#7F8FA6"),
					HeightRequest = 1,
					VerticalOptions = LayoutOptions.End,
					HorizontalOptions = LayoutOptions.FillAndExpand
				};
				// Added after the grid, so the line sits below the row's labels.
				container.Children.Add(separator);

				cell.View = container;
				return cell;
			}

			private static Label CreateCell(int column, string path, LayoutOptions horizontalOptions, LineBreakMode lineBreakMode, Color textColor, bool bold)
			{
				var label = new Label
				{
					FontFamily = "FontRobotoM",
					TextColor = textColor,
					Padding = new Thickness(5, 8, 5, 5),
					HorizontalOptions = horizontalOptions,
					LineBreakMode = lineBreakMode
				};
				Grid.SetRow(label, 0);
				Grid.SetColumn(label, column);
				label.SetBinding(Label.TextProperty, path);
				// The FontSize set after this is a local value, which in Xamarin.Forms takes
				// precedence over any font size from the style.
				label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
				label.FontSize = 13;
				if (bold)
				{
					label.FontAttributes = FontAttributes.Bold;
				}
				return label;
			}
		}
	}
}
