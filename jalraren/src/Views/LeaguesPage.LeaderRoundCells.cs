/*
 * Builds, in code, the two kinds of list cell for the leagues page: a standings row and a round
 * header. Each method returns a new ViewCell whose labels and image are bound by property name, so
 * their values come from whatever object becomes the cell's binding context, not from these
 * methods. The standings row also routes taps to the page's tap handler.
 */
namespace jalraren.Views
{
    using jalraren;
    using jalraren.Helper;
    using System;
    using System.Linq;
    using System.Net.Http;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;

    public partial class LeaguesPage : ContentPage
    {
        /// <summary>
        /// Lays out one standings row as a two-row grid: the content sits in the top row and a thin
        /// separator in the bottom row.
        /// </summary>
        private ViewCell LoadStandingsCell()
        {
            var grid = new Grid
            {
                BackgroundColor = Color.GhostWhite,
                RowSpacing = 0
            };
            // The star heights split the grid 79 to 1, so an 80-unit-tall row gives 79 units to
            // the content and 1 to the separator row.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(79, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            // The column stars total 1.1, so the name column takes 0.8/1.1, about 73% of the
            // width, and the rank, logo and value columns each take about 9%.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });

            // Put on the whole grid, so a tap anywhere in the row raises the page's handler.
            var tap = new TapGestureRecognizer();
            tap.Tapped += TapGestureRecognizer_Tapped_4;
            grid.GestureRecognizers.Add(tap);

            var rankLabel = new Label
            {
                Margin = new Thickness(5, 0, 0, 0),
                TextColor = Color.Black,
                FontFamily = "FontRobotoM",
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(rankLabel, 0);
            rankLabel.SetBinding(Label.TextProperty, "Rank");
            grid.Children.Add(rankLabel);

            var logoImage = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 30
            };
            Grid.SetColumn(logoImage, 1);
            // The image source is bound to the item's Id value rather than to a fixed file.
            logoImage.SetBinding(Image.SourceProperty, "Id");
            grid.Children.Add(logoImage);

            var nameLabel = new Label
            {
                TextColor = Color.Black,
                FontFamily = "FontRobotoM",
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(nameLabel, 2);
            nameLabel.SetBinding(Label.TextProperty, "Name");
            grid.Children.Add(nameLabel);

            var pointsLabel = new Label
            {
                TextColor = Color.Black,
                FontFamily = "FontRobotoM",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(pointsLabel, 3);
            // The column 3 value comes from the item property named exactly "Statistcs1"; the
            // binding path must match that name.
            pointsLabel.SetBinding(Label.TextProperty, "Statistcs1");
            grid.Children.Add(pointsLabel);

            // The separator is anchored to the bottom edge of row 1 and spans all four columns, so
            // the rule runs under the full width of the row.
            var separator = new BoxView
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Color.FromRgb(127, 143, 166)
            };
            Grid.SetRow(separator, 1);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 4);
            grid.Children.Add(separator);

            return new ViewCell { View = grid };
        }

        /// <summary>
        /// Builds a header cell with the round name drawn in white over a background image.
        /// </summary>
        private ViewCell LoadRoundCell()
        {
            // The fixed height of 60 matches the inner grid's 60-unit row and the image's minimum
            // height.
            var cell = new ViewCell { Height = 60 };

            var outerGrid = new Grid();

            var background = new Image
            {
                Source = ImageSource.FromFile("leaguesbg.png"),
                Margin = new Thickness(0, 0, 0, 0),
                Aspect = Aspect.AspectFill,
                MinimumHeightRequest = 60,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The image and the stack share row 0 and column 0 of the outer grid, so they overlap.
            // The stack is added after the image, so it draws on top and the label shows over the
            // background.
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 0);
            outerGrid.Children.Add(background);

            var stack = new StackLayout();
            Grid.SetRow(stack, 0);

            var innerGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
            // An absolute 60-unit row, unlike the star rows in the standings cell, so the label's
            // vertical centering is measured against a fixed band.
            innerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });

            var roundLabel = new Label
            {
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.Fill,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 20,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Fill,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(roundLabel, 0);
            roundLabel.SetBinding(Label.TextProperty, "RoundName");
            innerGrid.Children.Add(roundLabel);

            stack.Children.Add(innerGrid);
            outerGrid.Children.Add(stack);

            cell.View = outerGrid;
            return cell;
        }
    }
}
