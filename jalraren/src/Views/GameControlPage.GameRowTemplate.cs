/*
 * Builds the visual template for one game row in a list: a dark rounded frame around a four-column
 * grid showing the date, the match name and a coloured box with the choice and result. Every label
 * and the box colour are bound by property name, so they read from whatever item the cell's
 * binding context holds. A tap anywhere on the row goes to the page's TapGestureRecognizer_Tapped
 * handler.
 */
using Xamarin.CommunityToolkit.Extensions;
using jalraren.Models;
using jalraren.Resources;
using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
	public partial class GameControlPage : ContentPage
	{
        /// <summary>
        /// Each call creates new controls and a new tap recognizer, so every cell owns its own
        /// views. The bindings use string names, so a misspelled or renamed model property leaves
        /// that label empty rather than failing.
        /// </summary>
        private ViewCell CreateGameCell()
        {
            var dateLabel = new Label
            {
                TextColor = Color.White,
                FontFamily = "MontserratBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 11
            };
            // Column 0 of the row grid is 2 of the 7.4 star units, about 27% of the width left
            // after spacing.
            Grid.SetColumn(dateLabel, 0);
            dateLabel.SetBinding(Label.TextProperty, "Date");

            var matchLabel = new Label
            {
                TextColor = Color.White,
                FontFamily = "MontserratBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = 11
            };
            Grid.SetColumn(matchLabel, 1);
            matchLabel.SetBinding(Label.TextProperty, "MatchName");

            var choiceLabel = new Label
            {
                TextColor = Color.White,
                FontFamily = "MontserratBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 11
            };
            // These column indexes apply to the inner grid of resultFrame, not to the row grid.
            Grid.SetColumn(choiceLabel, 0);
            choiceLabel.SetBinding(Label.TextProperty, "ChoiceText");

            var resultLabel = new Label
            {
                TextColor = Color.White,
                FontFamily = "MontserratBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 11
            };
            Grid.SetColumn(resultLabel, 1);
            resultLabel.SetBinding(Label.TextProperty, "ResultText");

            // The negative margin pushes the coloured box one unit past its grid cell on each
            // side.
            var resultFrame = new Frame
            {
                Padding = 1,
                CornerRadius = 5,
                Margin = new Thickness(-1),
                HasShadow = false,
                Content = new Grid
                {
                    Children =
                    {
                        choiceLabel,
                        resultLabel
                    }
                }
            };
            Grid.SetColumn(resultFrame, 2);
            // Spanning columns 2 and 3 gives the box 2.4 of 7.4 star units, about 32% of the
            // width.
            Grid.SetColumnSpan(resultFrame, 2);
            // The lowercase name "bgcolor" must match the item's property exactly for the box to
            // be coloured.
            resultFrame.SetBinding(VisualElement.BackgroundColorProperty, "bgcolor");

            var rowGrid = new Grid
            {
                RowSpacing = 0,
                Margin = new Thickness(1, 0, 1, 0),
                ColumnSpacing = 2,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1.2, GridUnitType.Star) }
                }
            };

            // The recognizer sits on rowGrid, so the handler's sender is the grid, whose binding
            // context is the tapped item.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            rowGrid.GestureRecognizers.Add(tapGestureRecognizer);

            rowGrid.Children.Add(dateLabel);
            rowGrid.Children.Add(matchLabel);
            rowGrid.Children.Add(resultFrame);

            // The outer frame fixes the row height at 50 and adds 10 units of horizontal and 2 of
            // vertical margin.
            return new ViewCell
            {
                View = new Frame
                {
                    CornerRadius = 5,
                    BackgroundColor = Color.FromRgb(46, 46, 46),
                    HeightRequest = 50,
                    Padding = 1,
                    Margin = new Thickness(10, 2),
                    HasShadow = false,
                    Content = rowGrid
                }
            };
        }
    }
}
