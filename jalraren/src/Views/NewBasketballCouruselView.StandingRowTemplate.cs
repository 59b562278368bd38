/*
 * Builds, in code, the cell used as a data template for one standings row: a tappable strip
 * holding a nine-column grid with a one-unit separator underneath. The grid holds rank, flag, team
 * name, five numeric stats and points. LoadDataTemplate creates every view, registers three of
 * them in a fresh name scope, and wires the tap to the owning page through root before laying out
 * the grid. CreateStatLabel supplies the five identical stat labels. No binding sets a source, so
 * all of them resolve against the binding context the cell receives.
 */
namespace jalraren.Views
{
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;

	public partial class NewBasketballCouruselView : global::Xamarin.Forms.ContentPage
	{
		private sealed partial class StandingRow
		{
			/// <summary>
			/// Owning page whose standingTeamDetail_Tapped method receives row taps; it must be
			/// assigned before LoadDataTemplate runs, because the handler delegate is built from
			/// it.
			/// </summary>
			internal NewBasketballCouruselView root;

			/// <summary>
			/// Each call returns a brand-new ViewCell, so every row gets its own views, gesture
			/// recognizer and name scope.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var viewCell = new ViewCell();
				var stackLayout = new StackLayout();
				var grid = new Grid();
				var tapGestureRecognizer = new TapGestureRecognizer();
				var rankLabel = new Label();
				var flagImage = new Image();
				var teamLabel = new Label();
				var pointsLabel = new Label();
				var separator = new BoxView();

				// A fresh scope per cell keeps the three registered names local to that cell, so
				// many rows can register the same names without clashing.
				INameScope nameScope = new NameScope();
				NameScope.SetNameScope(viewCell, nameScope);
				nameScope.RegisterName("standingTeamDetail", tapGestureRecognizer);
				// StyleId is filled in only when empty, so an already assigned id is kept.
				if (tapGestureRecognizer.StyleId == null)
				{
					tapGestureRecognizer.StyleId = "standingTeamDetail";
				}
				nameScope.RegisterName("imgTeamFlag", flagImage);
				if (flagImage.StyleId == null)
				{
					flagImage.StyleId = "imgTeamFlag";
				}
				nameScope.RegisterName("puanItemRow", pointsLabel);
				if (pointsLabel.StyleId == null)
				{
					pointsLabel.StyleId = "puanItemRow";
				}

				// Zero bottom padding lets the separator sit directly under the grid.
				stackLayout.Padding = new Thickness(5, 5, 5, 0);
				stackLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("itembgcolor"));
				tapGestureRecognizer.NumberOfTapsRequired = 1;
				// Every row's tap is routed to the same page method.
				tapGestureRecognizer.Tapped += new EventHandler(root.standingTeamDetail_Tapped);
				stackLayout.GestureRecognizers.Add(tapGestureRecognizer);

				// Star widths are shared in proportion to their total of 0.70, so the team column
				// (0.29) gets about 41% of the row and each 0.04 column about 6%.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.29, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });

				Grid.SetRow(rankLabel, 0);
				Grid.SetColumn(rankLabel, 0);
				rankLabel.FontFamily = "FontRobotoR";
				rankLabel.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
				rankLabel.HorizontalOptions = LayoutOptions.Fill;
				rankLabel.SetBinding(Label.TextProperty, new Binding("ListNum"));
				rankLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("OutComeColor"));
				rankLabel.LineBreakMode = LineBreakMode.NoWrap;
				// The style is a dynamic resource, so it follows later resource changes; the font
				// size and alignments set here are local values and take precedence over the
				// style.
				rankLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
				rankLabel.FontSize = 11;
				rankLabel.VerticalTextAlignment = TextAlignment.Center;
				rankLabel.HorizontalTextAlignment = TextAlignment.Center;
				grid.Children.Add(rankLabel);

				Grid.SetRow(flagImage, 0);
				Grid.SetColumn(flagImage, 1);
				flagImage.SetBinding(Image.SourceProperty, new Binding("Flag"));
				flagImage.VerticalOptions = LayoutOptions.Center;
				flagImage.HeightRequest = 20;
				grid.Children.Add(flagImage);

				Grid.SetRow(teamLabel, 0);
				Grid.SetColumn(teamLabel, 2);
				teamLabel.FontFamily = "FontRobotoR";
				teamLabel.TextColor = new Color(0, 0, 0, 1);
				teamLabel.HorizontalOptions = LayoutOptions.Start;
				teamLabel.SetBinding(Label.TextProperty, new Binding("Team"));
				// The team name is the only text here that is truncated rather than kept on one
				// unbroken line.
				teamLabel.LineBreakMode = LineBreakMode.TailTruncation;
				teamLabel.FontSize = 11;
				teamLabel.VerticalTextAlignment = TextAlignment.Center;
				grid.Children.Add(teamLabel);

				// The stats fill columns 3 to 7 in this order; moving one changes which width it
				// gets.
				grid.Children.Add(CreateStatLabel(3, "Ended"));
				grid.Children.Add(CreateStatLabel(4, "Winned"));
				grid.Children.Add(CreateStatLabel(5, "Lossed"));
				grid.Children.Add(CreateStatLabel(6, "Golaed"));
				grid.Children.Add(CreateStatLabel(7, "Eated"));

				Grid.SetRow(pointsLabel, 0);
				Grid.SetColumn(pointsLabel, 8);
				pointsLabel.FontFamily = "FontRobotoR";
				pointsLabel.TextColor = Color.Red;
				pointsLabel.HorizontalOptions = LayoutOptions.Center;
				// Hiding the points label does not free its column, because star columns keep
				// their share of the width.
				pointsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));
				pointsLabel.SetBinding(Label.TextProperty, new Binding("Points"));
				pointsLabel.LineBreakMode = LineBreakMode.NoWrap;
				pointsLabel.FontSize = 11;
				pointsLabel.FontAttributes = FontAttributes.Bold;
				pointsLabel.VerticalTextAlignment = TextAlignment.Center;
				grid.Children.Add(pointsLabel);

				stackLayout.Children.Add(grid);

				separator.BackgroundColor = new Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1);
				separator.HeightRequest = 1;
				separator.VerticalOptions = LayoutOptions.Start;
				separator.HorizontalOptions = LayoutOptions.FillAndExpand;
				stackLayout.Children.Add(separator);

				viewCell.View = stackLayout;
				return viewCell;
			}

			/// <summary>
			/// Builds one centred, unwrapped black label in row 0 of the given column, bound to
			/// path, so the five stat columns stay identical.
			/// </summary>
			private static Label CreateStatLabel(int column, string path)
			{
				var label = new Label();
				Grid.SetRow(label, 0);
				Grid.SetColumn(label, column);
				label.FontFamily = "FontRobotoR";
				label.TextColor = new Color(0, 0, 0, 1);
				label.HorizontalOptions = LayoutOptions.Center;
				label.SetBinding(Label.TextProperty, new Binding(path));
				label.LineBreakMode = LineBreakMode.NoWrap;
				label.FontSize = 11;
				label.VerticalTextAlignment = TextAlignment.Center;
				return label;
			}
		}
	}
}
