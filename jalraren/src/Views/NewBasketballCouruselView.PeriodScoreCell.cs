/*
 * Builds a list-cell template that shows a team name beside four period scores.
 * CreateBasketballPeriodCell sets up a one-row, five-column grid and wraps it in a padded
 * GhostWhite stack layout. CreatePeriodLabel styles each label, places it in its column and binds
 * its text to a property path on the cell's binding context.
 */
using jalraren.Models;
using jalraren.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        private static ViewCell CreateBasketballPeriodCell()
        {
            var periodGrid = new Grid();
            // The row has a fixed height of 30, so text that wraps to more lines gets no extra
            // room.
            periodGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            // The star weights 0.40 plus four times 0.15 add up to 1.0, so the name takes 40% of
            // the width and each period 15%.
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
            periodGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });

            var teamNameLabel = CreatePeriodLabel(0, "teamName", new Thickness(5), LayoutOptions.StartAndExpand, true);
            var firstPeriodLabel = CreatePeriodLabel(1, "FPeriod", new Thickness(5), LayoutOptions.Center, false);
            // The second and fourth periods are bold and have no left or bottom padding, which
            // sets them apart from the first and third.
            var secondPeriodLabel = CreatePeriodLabel(2, "SPeriod", new Thickness(0, 5, 5, 0), LayoutOptions.Center, true);
            var thirdPeriodLabel = CreatePeriodLabel(3, "TPeriod", new Thickness(5), LayoutOptions.Center, false);
            var fourthPeriodLabel = CreatePeriodLabel(4, "FoPeriod", new Thickness(0, 5, 5, 0), LayoutOptions.Center, true);

            periodGrid.Children.Add(teamNameLabel);
            periodGrid.Children.Add(firstPeriodLabel);
            periodGrid.Children.Add(secondPeriodLabel);
            periodGrid.Children.Add(thirdPeriodLabel);
            periodGrid.Children.Add(fourthPeriodLabel);

            var rowLayout = new StackLayout
            {
                BackgroundColor = Color.GhostWhite,
                Padding = new Thickness(5),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(rowLayout, 1);
            rowLayout.Children.Add(periodGrid);

            return new ViewCell { View = rowLayout };
        }

        private static Label CreatePeriodLabel(int column, string bindingPath, Thickness padding, LayoutOptions horizontalOptions, bool bold)
        {
            var label = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                Padding = padding,
                HorizontalOptions = horizontalOptions,
                FontSize = 12,
                TextColor = Color.Black
            };
            if (bold)
            {
                label.FontAttributes = FontAttributes.Bold;
            }
            Grid.SetColumn(label, column);
            // The path is resolved against each cell's BindingContext; if the bound item lacks
            // that property, no exception is thrown.
            label.SetBinding(Label.TextProperty, new Binding(bindingPath));
            return label;
        }
    }
}
