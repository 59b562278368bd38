/*
 * Builds in code the list cell for one player row. A padded, tappable stack holds a one-row,
 * six-column grid with the player's photo, name, position, substitution icon, card icon, and a
 * goal icon next to a count. Every shown value comes from a binding on the cell's binding context,
 * so the cell stores no player data itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views {
    public partial class NewCouruselViewTest : ContentPage {

        private ViewCell CreatePlayerCell () {
            var cell = new ViewCell ();

            var container = new StackLayout {
                Padding = new Thickness (5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow (container, 1);
            // The row's background comes from each item's own itembgcolorhex value, so rows can be
            // coloured differently.
            container.SetBinding (VisualElement.BackgroundColorProperty, "itembgcolorhex");

            var tapRecognizer = new TapGestureRecognizer {
                NumberOfTapsRequired = 1,
                StyleId = "lstTeamTab2"
            };
            // Each call makes a new recognizer, but all of them use the same page handler, so taps
            // on any row reach lstTeamTab2_Tapped.
            tapRecognizer.Tapped += lstTeamTab2_Tapped;
            container.GestureRecognizers.Add (tapRecognizer);

            var grid = new Grid ();
            // The grid has a single row of fixed height 30.
            grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
            // Star widths are shared in proportion to their weights, which add up to 1.09. For
            // example, the name column gets 0.50/1.09, about 46% of the width left after the
            // container's 5-unit side padding.
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.30, GridUnitType.Star) });
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.06, GridUnitType.Star) });
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.04, GridUnitType.Star) });
            grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.09, GridUnitType.Star) });

            var playerImage = new Image {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 35
            };
            playerImage.SetBinding (Image.SourceProperty, "playerImage");
            // No column is set, so the photo stays in column 0, row 0.
            grid.Children.Add (playerImage);

            // Tail truncation keeps a long name on one line inside its 0.50 column.
            var lblResult = new Label {
                StyleId = "lblResult",
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRoboto",
                Padding = new Thickness (5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetColumn (lblResult, 1);
            lblResult.SetBinding (Label.TextProperty, "playerName");
            grid.Children.Add (lblResult);

            var positionLabel = new Label {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness (0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetColumn (positionLabel, 2);
            positionLabel.SetBinding (Label.TextProperty, "position");
            grid.Children.Add (positionLabel);

            var subImage = new Image {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 15
            };
            // The substitution and card icons each get a narrow column and the same 15-unit
            // height, so they line up in every row.
            Grid.SetColumn (subImage, 3);
            subImage.SetBinding (Image.SourceProperty, "SubImage");
            grid.Children.Add (subImage);

            var cardImage = new Image {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 15
            };
            Grid.SetColumn (cardImage, 4);
            cardImage.SetBinding (Image.SourceProperty, "CardImage");
            grid.Children.Add (cardImage);

            // The goal icon and its count sit side by side, 1 unit apart, centred in the last
            // column.
            var goalLayout = new StackLayout {
                Spacing = 1,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn (goalLayout, 5);

            var goalImage = new Image {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 15
            };
            goalImage.SetBinding (Image.SourceProperty, "GoalImage");
            goalLayout.Children.Add (goalImage);

            var goalLabel = new Label {
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                FontSize = 9,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold
            };
            goalLabel.SetBinding (Label.TextProperty, "GoalText");
            goalLayout.Children.Add (goalLabel);

            // The goal stack is added to the grid only after both of its children are in place.
            grid.Children.Add (goalLayout);
            container.Children.Add (grid);
            // The container, not the grid, becomes the cell's view, so the background and the tap
            // cover the whole row including padding.
            cell.View = container;
            return cell;
        }
    }
}
