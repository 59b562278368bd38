/*
 * Builds in code the ViewCell for one match row. The row is a grid showing time, live icon, home
 * and away names on two rows, a markets icon, a favourite toggle, red cards and scores, with an ad
 * block below it. Every changing value comes from bindings on the cell's binding context, so the
 * item must expose properties such as MatchVisible, Itembgcolor, EventColor, HomeName, FavImage,
 * AdVisible and AdPlace. Taps go to three page handlers: one for the row grid, one for the markets
 * icon and one for the favourite cell. No RowDefinitions are declared; children use Grid.Row 0 for
 * home, 1 for away, or RowSpan 2 to cover both.
 */
using jalraren.Services;
using Xamarin.Forms;

namespace jalraren.Views
{
	public partial class NewMatchListPage
	{
		/// <summary>
		/// Each call creates a new view tree with its own gesture recognizers and bindings, so no
		/// views or handlers are shared between cells.
		/// </summary>
		private ViewCell LoadMatchItemTemplate()
		{
			Grid grid = new Grid();
			grid.VerticalOptions = LayoutOptions.FillAndExpand;
			grid.HorizontalOptions = LayoutOptions.FillAndExpand;
			// The two team rows and all spanning items must fit in this fixed height, so larger
			// fonts or margins will crowd or clip them.
			grid.HeightRequest = 45.0;
			// MatchVisible hides only the match grid; adStack has its own AdVisible binding, so a
			// row can show its ad while the match is hidden.
			grid.SetBinding(VisualElement.IsVisibleProperty, new Binding("MatchVisible"));
			// Itembgcolor is also bound on rowStack, so the left padding strip and the ad area get
			// the same colour as the grid.
			grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Itembgcolor"));
			// 5 units left and right, 1 unit top and bottom.
			grid.Padding = new Thickness(5.0, 1.0);
			// Fixed columns total 35+25+30+30+15+30 = 165 units, and the star column takes what
			// remains. For example, in a row 360 wide, removing 5 for the rowStack padding and 10
			// for the grid padding leaves 345, and 345 - 165 = 180 for team names, less any column
			// spacing.
			ColumnDefinition timeColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35")
			};
			// The order of these Add calls sets the column indexes 0 to 6 that the children use
			// below. Inserting a column shifts every later Grid.Column value.
			grid.ColumnDefinitions.Add(timeColumn);
			ColumnDefinition liveIconColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("25")
			};
			grid.ColumnDefinitions.Add(liveIconColumn);
			ColumnDefinition teamNamesColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*")
			};
			grid.ColumnDefinitions.Add(teamNamesColumn);
			ColumnDefinition marketsColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(marketsColumn);
			ColumnDefinition favouriteColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(favouriteColumn);
			ColumnDefinition redCardColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("15")
			};
			grid.ColumnDefinitions.Add(redCardColumn);
			ColumnDefinition scoreColumn = new ColumnDefinition
			{
				Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")
			};
			grid.ColumnDefinitions.Add(scoreColumn);

			TapGestureRecognizer gestureRecognizer = new TapGestureRecognizer();
			// This is the grid-level tap; the markets icon and favourite cell add their own
			// recognizers for their areas.
			gestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped_2;
			grid.GestureRecognizers.Add(gestureRecognizer);

			Label timeLabel = new Label();
			timeLabel.SetValue(Grid.RowProperty, 0);
			timeLabel.SetValue(Grid.ColumnProperty, 0);
			// Spanning both rows centres the time between the home and away lines.
			timeLabel.SetValue(Grid.RowSpanProperty, 2);
			timeLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			timeLabel.SetBinding(Label.TextProperty, new Binding("Time"));
			// EventColor also colours both score labels, so time and scores change colour
			// together.
			timeLabel.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			timeLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
			timeLabel.FontFamily = "FontMontserratMedium";
			grid.Children.Add(timeLabel);

			Image liveStreamIcon = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 15
			};
			liveStreamIcon.SetValue(Grid.RowProperty, 0);
			liveStreamIcon.SetValue(Grid.ColumnProperty, 1);
			liveStreamIcon.SetValue(Grid.RowSpanProperty, 2);
			// IsIddaaLive is bound straight to Source, so the item property has to provide the
			// image itself; the 25-wide column stays reserved even when there is no image.
			liveStreamIcon.SetBinding(Image.SourceProperty, new Binding("IsIddaaLive"));
			grid.Children.Add(liveStreamIcon);

			Label homeNameLabel = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			// The home name takes row 0 of the star column and the away name takes row 1.
			homeNameLabel.SetValue(Grid.RowProperty, 0);
			homeNameLabel.SetValue(Grid.ColumnProperty, 2);
			homeNameLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			homeNameLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			homeNameLabel.SetBinding(Label.TextProperty, new Binding("HomeName"));
			homeNameLabel.TextColor = Color.Black;
			// HomeFontAttr is also bound to the home score's font, so the name and the score
			// switch font family together.
			homeNameLabel.SetBinding(Label.FontFamilyProperty, new Binding("HomeFontAttr"));
			// Tail truncation keeps a long name on one line inside the star column instead of
			// wrapping past the fixed height.
			homeNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(homeNameLabel);

			Label awayNameLabel = new Label
			{
				VerticalOptions = LayoutOptions.Center
			};
			awayNameLabel.SetValue(Grid.RowProperty, 1);
			awayNameLabel.SetValue(Grid.ColumnProperty, 2);
			awayNameLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			awayNameLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			awayNameLabel.SetBinding(Label.TextProperty, new Binding("AwayName"));
			awayNameLabel.TextColor = Color.Black;
			awayNameLabel.SetBinding(Label.FontFamilyProperty, new Binding("AwayFontAttr"));
			awayNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
			grid.Children.Add(awayNameLabel);

			Image marketsIcon = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			// IsIddaa supplies this icon's source in the same way IsIddaaLive does for the live
			// icon.
			marketsIcon.SetBinding(Image.SourceProperty, new Binding("IsIddaa"));
			marketsIcon.SetValue(Grid.RowProperty, 0);
			marketsIcon.SetValue(Grid.ColumnProperty, 3);
			marketsIcon.SetValue(Grid.RowSpanProperty, 2);
			marketsIcon.SetValue(VisualElement.HeightRequestProperty, 20.0);
			TapGestureRecognizer marketsGestureRecognizer = new TapGestureRecognizer();
			// A tap on this icon goes to TapGestureRecognizer_Tapped and not to the row handler
			// wired to the grid.
			marketsGestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped;
			marketsIcon.GestureRecognizers.Add(marketsGestureRecognizer);
			grid.Children.Add(marketsIcon);

			// A nested grid fills the full 30-wide, two-row cell, so the tap area for the
			// favourite toggle is larger than the 20-high image inside it.
			Grid favouriteCell = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			favouriteCell.SetValue(Grid.RowProperty, 0);
			favouriteCell.SetValue(Grid.ColumnProperty, 4);
			favouriteCell.SetValue(Grid.RowSpanProperty, 2);
			TapGestureRecognizer favoriteGestureRecognizer = new TapGestureRecognizer();
			favoriteGestureRecognizer.Tapped += this.TapGestureRecognizer_Tapped_1;
			favouriteCell.GestureRecognizers.Add(favoriteGestureRecognizer);

			Image favouriteImage = new Image
			{
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Center
			};

			favouriteImage.SetBinding(Image.SourceProperty, new Binding("FavImage"));
			favouriteCell.Children.Add(favouriteImage);
			grid.Children.Add(favouriteCell);

			// Red card labels use white text on a bound background, so HomeRedCardBg controls
			// whether a coloured box appears, while HomeRedCard supplies the count text.
			Label homeRedCardLabel = new Label
			{
				TextColor = Color.White,
				Margin = new Thickness(1.0),
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("10"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			// Unlike the spanning items, each red card label fills one row, so the home and away
			// boxes stack in the 15-wide column.
			homeRedCardLabel.SetValue(Grid.RowProperty, 0);
			homeRedCardLabel.SetValue(Grid.ColumnProperty, 5);
			homeRedCardLabel.SetBinding(Label.TextProperty, new Binding("HomeRedCard"));
			homeRedCardLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("HomeRedCardBg"));
			homeRedCardLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			homeRedCardLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(homeRedCardLabel);

			Label awayRedCardLabel = new Label
			{
				TextColor = Color.White,
				Margin = new Thickness(1.0),
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("10"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			awayRedCardLabel.SetValue(Grid.RowProperty, 1);
			awayRedCardLabel.SetValue(Grid.ColumnProperty, 5);
			awayRedCardLabel.SetBinding(Label.TextProperty, new Binding("AwayRedCard"));
			awayRedCardLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("AwayRedCardBg"));
			awayRedCardLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			awayRedCardLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(awayRedCardLabel);

			Label homeScoreLabel = new Label();
			homeScoreLabel.SetValue(Grid.RowProperty, 0);
			homeScoreLabel.SetValue(Grid.ColumnProperty, 6);
			// Scores sit beside the red card column in the same row as their team's name.
			homeScoreLabel.SetBinding(Label.TextProperty, new Binding("HomeFTScore"));
			homeScoreLabel.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			homeScoreLabel.SetBinding(Label.FontFamilyProperty, new Binding("HomeFontAttr"));
			homeScoreLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			homeScoreLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			homeScoreLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
			homeScoreLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			homeScoreLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(homeScoreLabel);

			Label awayScoreLabel = new Label();
			awayScoreLabel.SetValue(Grid.RowProperty, 1);
			awayScoreLabel.SetValue(Grid.ColumnProperty, 6);
			awayScoreLabel.SetBinding(Label.TextProperty, new Binding("AwayFTScore"));
			awayScoreLabel.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
			// AwayFontAttr matches the away name's font, in the same way HomeFontAttr does for the
			// home side.
			awayScoreLabel.SetBinding(Label.FontFamilyProperty, new Binding("AwayFontAttr"));
			awayScoreLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13");
			awayScoreLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			awayScoreLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
			awayScoreLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			awayScoreLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
			grid.Children.Add(awayScoreLabel);

			// The ad view asks for 250 units of height; AdPlace, bound below, is a bindable
			// property on AdsImage.
			AdsImage adsImage = new AdsImage
			{
				MinimumHeightRequest = 250.0,
				HeightRequest = 250.0
			};
			adsImage.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
			adsImage.SetBinding(AdsImage.AdPlaceProperty, "AdPlace");
			// The -5 left margin offsets rowStack's 5-unit left padding, so the ad starts flush
			// with the row's left edge while the match grid stays indented.
			StackLayout adStack = new StackLayout
			{
				Children = {
					adsImage
				},
				Margin = new Thickness(-5.0, 0.0, 0.0, 0.0)
			};
			// AdVisible is bound on both the image and its stack, so when it is false the stack
			// hides as well and leaves no space below the grid.
			adStack.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");

			// The grid comes first and the ad block second, so the ad always appears under its
			// match.
			StackLayout rowStack = new StackLayout
			{
				Children = { grid, adStack },
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(5.0, 0.0, 0.0, 0.0)
			};
			rowStack.SetValue(Grid.RowProperty, 1);
			rowStack.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Itembgcolor"));

			ViewCell viewCell = new ViewCell
			{
				View = rowStack
			};
			return viewCell;
		}
	}
}
