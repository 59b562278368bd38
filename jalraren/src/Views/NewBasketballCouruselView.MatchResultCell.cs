/*
 * Builds the row template for a basketball match list in code: a padded stack layout wrapping a
 * one-row, seven-column grid of labels. The labels bind to properties of the row's item (event
 * date, team names, the two scores, and the result text and colour), and the layout's background
 * also binds to the item. A single tap anywhere on the row calls tappedH2h_Tapped on this page.
 */
using jalraren.Models;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        // Row of the basketball match list: date, teams, score and result badge.
        private ViewCell CreateMatchResultCell()
        {
            // One recognizer per cell, made on each call, so every row raises the same handler
            // with its own item as sender context.
            var tappedH2h = new TapGestureRecognizer
            {
                StyleId = "tappedH2h",
                NumberOfTapsRequired = 1
            };
            tappedH2h.Tapped += tappedH2h_Tapped;

            var layout = new StackLayout
            {
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(layout, 1);
            layout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");
            // The tap is attached to the outer layout, not the grid, so the padding area also
            // counts as part of the row.
            layout.GestureRecognizers.Add(tappedH2h);

            var grid = new Grid();
            // A fixed 30-unit row keeps every match row the same height whatever the label
            // contents.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            // The star weights sum to 1.00, so each is a share of the grid width: with 350 units,
            // each team column gets 0.27 × 350 = 94.5 and the dash column 0.02 × 350 = 7.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.27, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.27, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });

            var lblResult = new Label
            {
                StyleId = "lblResult",
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#000000")
            };
            // Binding paths are plain strings resolved against the item at runtime; a misspelled
            // path shows nothing rather than failing at build time.
            lblResult.SetBinding(Label.TextProperty, "eventdate");
            grid.Children.Add(lblResult, 0, 0);

            // End alignment pushes the home name against the score column, and tail truncation
            // keeps a long name on one line with an ellipsis.
            var homeName = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.End,
                FontSize = 12,
                TextColor = Color.Black
            };
            homeName.SetBinding(Label.TextProperty, "homeName");
            grid.Children.Add(homeName, 1, 0);

            var scoreHome = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            scoreHome.SetBinding(Label.TextProperty, "scoreHome");
            grid.Children.Add(scoreHome, 2, 0);

            // The dash is fixed text with no binding, so it shows even when both scores are empty.
            var separator = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                Text = "-",
                TextColor = Color.Black
            };
            grid.Children.Add(separator, 3, 0);

            var scoreAway = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            scoreAway.SetBinding(Label.TextProperty, "scoreAway");
            grid.Children.Add(scoreAway, 4, 0);

            // Start alignment mirrors the home name, so both team names sit next to the central
            // score block.
            var awayName = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 12,
                TextColor = Color.Black
            };
            awayName.SetBinding(Label.TextProperty, "awayName");
            grid.Children.Add(awayName, 5, 0);

            // A fixed 20-unit width with centred text makes the result a small badge of the same
            // size on every row.
            var matchResult = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "FontRobotoR",
                FontSize = 10,
                TextColor = Color.White,
                WidthRequest = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.End
            };
            matchResult.SetBinding(Label.TextProperty, "matchResult");
            // The badge colour comes from the item, so each row can show a different colour per
            // result while the text stays white.
            matchResult.SetBinding(VisualElement.BackgroundColorProperty, "matchResultColor");
            grid.Children.Add(matchResult, 6, 0);

            layout.Children.Add(grid);

            // A new cell and control tree is built on every call, so no row shares labels or
            // recognizers with another.
            return new ViewCell { View = layout };
        }
    }
}
