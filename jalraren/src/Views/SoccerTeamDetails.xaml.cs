/*
 * Shows one team's flag, name and squad on a Xamarin.Forms page. The view-model constructor sets
 * the binding context, fills the header from viewModel.Item and gives CouponCollectionView a
 * player-row template built in code. Each row is a six-column grid of labels bound by path to that
 * row's item, with a thin separator line below it.
 */
using jalraren.Resources;
using jalraren.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views 
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SoccerTeamDetails : ContentPage {
		/// <summary>
		/// Loads only the XAML, so no binding context, header or row template is set.
		/// </summary>
		public SoccerTeamDetails ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// The same page as TeamDetailsPage(TeamDetailsView): flag and name from the standings row,
		/// the squad from the view model, one row per player through PlayerTemplate.
		/// </summary>
		public SoccerTeamDetails (TeamDetailsView viewModel)
		{
			InitializeComponent ();
			BindingContext = viewModel;
			CouponCollectionView.ItemTemplate = PlayerTemplate;
			imgTeamFlag.Source = viewModel.Item.Flag;
			lblTeamName.Text = viewModel.Item.Team;
			Title = AppResources.TAKIM_PROFIL;
		}

		/// <summary>
		/// Each get returns a new DataTemplate that calls CreatePlayerRow once per row, so rows
		/// never share view instances.
		/// </summary>
		public static DataTemplate PlayerTemplate => new DataTemplate (CreatePlayerRow);

		private static View CreatePlayerRow ()
		{
			var grid = new Grid ();
			// Only row 0 holds labels, and the star row below it takes any leftover height.
			grid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });
			// The star weights sum to 1.0, so name gets 40% of the width, type 20%, and each of
			// the last four columns 10%.
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.40, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.20, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.10, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.10, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.10, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.10, GridUnitType.Star) });

			// Only the name cell is bold and truncates with an ellipsis; the other cells don't
			// wrap.
			var nameLabel = CreateCell ("name", 0, "FontRobotoM", LayoutOptions.StartAndExpand, LineBreakMode.TailTruncation);
			nameLabel.FontAttributes = FontAttributes.Bold;
			grid.Children.Add (nameLabel);
			grid.Children.Add (CreateCell ("type", 1, "FontRoboto", LayoutOptions.StartAndExpand, LineBreakMode.NoWrap));
			grid.Children.Add (CreateCell ("jersey_number", 2, "FontRoboto", LayoutOptions.Start, LineBreakMode.NoWrap));
			grid.Children.Add (CreateCell ("date_of_birth", 3, "FontRoboto", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap));
			grid.Children.Add (CreateCell ("height", 4, "FontRoboto", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap));
			grid.Children.Add (CreateCell ("weight", 5, "FontRoboto", LayoutOptions.CenterAndExpand, LineBreakMode.NoWrap));

			var separator = new BoxView {
				BackgroundColor = Color.FromHex ("#7F8FA6"),
				HeightRequest = 1,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var row = new StackLayout { Padding = new Thickness (3) };
			row.Children.Add (grid);
			row.Children.Add (separator);
			return row;
		}

		private static Label CreateCell (string path, int column, string fontFamily, LayoutOptions horizontalOptions, LineBreakMode lineBreakMode)
		{
			var label = new Label {
				TextColor = Color.Black,
				FontFamily = fontFamily,
				Padding = new Thickness (5),
				HorizontalOptions = horizontalOptions,
				LineBreakMode = lineBreakMode,
				FontSize = 12
			};
			// The path is resolved against the row's item, so each item needs these snake_case
			// properties.
			label.SetBinding (Label.TextProperty, path);
			// The style is looked up by key at runtime, and the values set directly above take
			// precedence over its setters.
			label.SetDynamicResource (VisualElement.StyleProperty, "ListItemDetailTextStyle");
			Grid.SetRow (label, 0);
			Grid.SetColumn (label, column);
			return label;
		}
	}
}
