using jalraren.Services;
using Xamarin.Forms;

namespace jalraren.Views
{
	public partial class NewMatchListPage
	{
		/// <summary>
		/// Builds the cell used for every match row: a 45-unit row grid followed by an optional ad
		/// block, both stacked so the ad appears under the match it belongs to. Every binding
		/// resolves against the row's item, so the item type must expose each named property.
		/// </summary>
		private ViewCell LoadMatchItemTemplate()
		{
			Grid grid = new Grid();
			grid.VerticalOptions = LayoutOptions.FillAndExpand;
			grid.HorizontalOptions = LayoutOptions.FillAndExpand;
			grid.HeightRequest = 45.0;
			// Hiding the grid collapses only the match row; the ad stack below keeps its own
			// visibility, so an item can show an ad with no match line.
			grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("MatchVisible"));
			grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Itembgcolor"));
			grid.Padding = new Thickness(5.0, 1.0);
			// Seven columns: time 35, live icon 25, team names take the rest, market icon 30,
			// favourite 30, red cards 15, score 30. With padding 5 on each side, a 360-wide row
			// leaves 360 - 10 - 165 = 185 for the names.
			ColumnDefinition childElement = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35")
			};
			grid.ColumnDefinitions.Add(childElement);
			ColumnDefinition childElement2 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("25")
			};
			grid.ColumnDefinitions.Add(childElement2);
			ColumnDefinition childElement3 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")
			};
			grid.ColumnDefinitions.Add(childElement3);
			ColumnDefinition childElement4 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(childElement4);
			ColumnDefinition childElement5 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(childElement5);
			ColumnDefinition childElement6 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("15")
			};
			grid.ColumnDefinitions.Add(childElement6);
			ColumnDefinition childElement7 = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(childElement7);

			// Row-level tap. The market icon and favourite cell carry their own recognizers, so
			// taps on them go to those handlers instead of this one.
			TapGestureRecognizer gestureRecognizer = new TapGestureRecognizer();
			gestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped_2;
			grid.GestureRecognizers.Add(gestureRecognizer);

			// Time spans both rows so it sits centred between the home and away lines.
			Label element = new Label();
			element.SetValue(Grid.RowProperty, 0);
			element.SetValue(Grid.ColumnProperty, 0);
			element.SetValue(Grid.RowSpanProperty, 2);
			element.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element.SetBinding(Label.TextProperty, new Binding("Time"));
			element.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			element.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
			element.FontFamily = "FontMontserratMedium";
			grid.Children.Add(element);

			Image element2 = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 15
			};
			element2.SetValue(Grid.RowProperty, 0);
			element2.SetValue(Grid.ColumnProperty, 1);
			element2.SetValue(Grid.RowSpanProperty, 2);
			// IsIddaaLive is bound straight to Source, so the item must supply an image source or
			// something the ImageSource converter accepts, not a boolean.
			element2.SetBinding(Image.SourceProperty, new Binding("IsIddaaLive"));
			grid.Children.Add(element2);

			// No row definitions are declared; placing home in row 0 and away in row 1 makes the
			// grid create two auto-sized rows inside the 45-unit height.
			Label element3 = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			element3.SetValue(Grid.RowProperty, 0);
			element3.SetValue(Grid.ColumnProperty, 2);
			element3.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element3.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			element3.SetBinding(Label.TextProperty, new Binding("HomeName"));
			element3.TextColor = Color.Black;
			element3.SetBinding(Label.FontFamilyProperty, new Binding("HomeFontAttr"));
			// Long team names are cut at the end so the fixed-width columns to the right keep
			// their size.
			element3.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(element3);

			Label element4 = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			element4.SetValue(Grid.RowProperty, 1);
			element4.SetValue(Grid.ColumnProperty, 2);
			element4.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element4.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			element4.SetBinding(Label.TextProperty, new Binding("AwayName"));
			element4.TextColor = Color.Black;
			element4.SetBinding(Label.FontFamilyProperty, new Binding("AwayFontAttr"));
			element4.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(element4);

			Image element5 = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			// Same rule as the live icon: IsIddaa must yield an image source.
			element5.SetBinding(Image.SourceProperty, new Binding("IsIddaa"));
			element5.SetValue(Grid.RowProperty, 0);
			element5.SetValue(Grid.ColumnProperty, 3);
			element5.SetValue(Grid.RowSpanProperty, 2);
			element5.SetValue(VisualElement.HeightRequestProperty, 20.0);
			TapGestureRecognizer marketsGestureRecognizer = new TapGestureRecognizer();
			marketsGestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped;
			element5.GestureRecognizers.Add(marketsGestureRecognizer);
			grid.Children.Add(element5);

			// A stretching grid wraps the star so the whole 30-wide cell is the tap target, not
			// just the 20-high image.
			Grid gestureRecognizers = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			gestureRecognizers.SetValue(Grid.RowProperty, 0);
			gestureRecognizers.SetValue(Grid.ColumnProperty, 4);
			gestureRecognizers.SetValue(Grid.RowSpanProperty, 2);
			TapGestureRecognizer favoriteGestureRecognizer = new TapGestureRecognizer();
			favoriteGestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped_1;
			gestureRecognizers.GestureRecognizers.Add(favoriteGestureRecognizer);

			Image element6 = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Center
			};

			element6.SetBinding(Image.SourceProperty, new Binding("FavImage"));
			gestureRecognizers.Children.Add(element6);
			grid.Children.Add(gestureRecognizers);

			// Red-card labels get their colour from HomeRedCardBg and AwayRedCardBg; with white
			// text, the item should give a clear background when there is no card so the cell
			// looks empty.
			Label element7 = new Label
			{
				TextColor = Color.White,
				Margin = new Thickness(1.0),
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("10"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			element7.SetValue(Grid.RowProperty, 0);
			element7.SetValue(Grid.ColumnProperty, 5);
			element7.SetBinding(Label.TextProperty, new Binding("HomeRedCard"));
			element7.SetBinding(VisualElement.BackgroundColorProperty, new Binding("HomeRedCardBg"));
			element7.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element7.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(element7);

			Label element8 = new Label
			{
				TextColor = Color.White,
				Margin = new Thickness(1.0),
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("10"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			element8.SetValue(Grid.RowProperty, 1);
			element8.SetValue(Grid.ColumnProperty, 5);
			element8.SetBinding(Label.TextProperty, new Binding("AwayRedCard"));
			element8.SetBinding(VisualElement.BackgroundColorProperty, new Binding("AwayRedCardBg"));
			element8.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element8.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(element8);

			Label element9 = new Label();
			element9.SetValue(Grid.RowProperty, 0);
			element9.SetValue(Grid.ColumnProperty, 6);
			// Scores share the team font bindings so a bold winner name and its score match.
			element9.SetBinding(Label.TextProperty, new Binding("HomeFTScore"));
			element9.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			element9.SetBinding(Label.FontFamilyProperty, new Binding("HomeFontAttr"));
			element9.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			element9.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element9.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
			element9.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			element9.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(element9);

			Label element10 = new Label();
			element10.SetValue(Grid.RowProperty, 1);
			element10.SetValue(Grid.ColumnProperty, 6);
			element10.SetBinding(Label.TextProperty, new Binding("AwayFTScore"));
			element10.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			element10.SetBinding(Label.FontFamilyProperty, new Binding("AwayFontAttr"));
			element10.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			element10.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			element10.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
			element10.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			element10.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(element10);

			// The ad reserves 250 units of height whenever AdVisible is true; rows without an ad
			// must set it false or leave a blank gap.
			AdsImage adsImage = new AdsImage
			{
				MinimumHeightRequest = 250.0,
				HeightRequest = 250.0
			};
			adsImage.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
			adsImage.SetBinding(AdsImage.AdPlaceProperty, "AdPlace");
			// The negative left margin cancels the outer stack's 5-unit left padding so the ad
			// reaches the edge.
			StackLayout stackLayout2 = new StackLayout
			{
				Children = {
					adsImage
				},
				Margin = new Thickness(-5.0, 0.0, 0.0, 0.0)
			};
			// Visibility is bound on both the image and its stack so the hidden stack takes no
			// space and spacing collapses with it.
			stackLayout2.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");

			StackLayout stackLayout = new StackLayout
			{
				Children = { grid, stackLayout2 },
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(5.0, 0.0, 0.0, 0.0)
			};
			// Row 1 has effect only if this cell is placed in a parent grid; the ViewCell itself
			// ignores it.
			stackLayout.SetValue(Grid.RowProperty, 1);
			// The outer stack repeats the row colour so the padding strip and the ad area match
			// the match row.
			stackLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Itembgcolor"));

			ViewCell viewCell = new ViewCell
			{
				View = stackLayout
			};
			return viewCell;
		}
	}
}
