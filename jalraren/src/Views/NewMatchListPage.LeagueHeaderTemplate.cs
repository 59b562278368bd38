/*
 * Builds and returns a DataTemplate for a league row: each cell is a 30-unit-high ViewCell holding
 * a gradient-backed wrapper around a two-column grid. The grid shows an image bound to the item's
 * LeagueId and a gold label bound to LeagueName, and a tap anywhere on the grid calls
 * League_Tapped.
 */
using System;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class NewMatchListPage : ContentPage
    {
        private object LoadDataTemplate()
        {
            // The factory lambda runs once for each cell the list creates, so every row gets its
            // own views and its own tap recognizer.
            var dataTemplate = new DataTemplate(() =>
            {
                var cell = new ViewCell();
                cell.Height = 30;
                StackLayout cellWrapper = new StackLayout { Padding = new Thickness(0,2) };
                // The resource key must exist and hold a Brush, or the lookup or the cast throws
                // while the cell is being built.
                cellWrapper.Background = (Brush)Application.Current.Resources["BGGradient"];
                Grid resultCell = new Grid();
                resultCell.Padding = new Thickness(5, 0);
                resultCell.VerticalOptions = LayoutOptions.FillAndExpand;
                // The first column is a fixed 20 units wide, matching the icon's HeightRequest of
                // 20; the star column takes all remaining width for the name.
                resultCell.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20) });
                resultCell.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                // The gradient runs left to right from (0,0) to (1,0): solid dark grey up to 10%
                // of the width, then fading to black at the right edge.
                resultCell.Background = new LinearGradientBrush
                {
                    EndPoint = new Point(1, 0),
                    StartPoint = new Point(0, 0),
                    GradientStops = new GradientStopCollection
                    {
                        new GradientStop { Color = Color.FromRgba(40, 40, 40, 255), Offset = 0.1f },
                        new GradientStop { Color = Color.FromRgba(0, 0, 0, 255), Offset = 1.0f }
                    }
                };

                // The recognizer sits on the grid rather than on each child, so tapping the icon,
                // the name or the empty space all raise the same handler.
                var tapResultCell = new TapGestureRecognizer();
                tapResultCell.Tapped += League_Tapped;
                resultCell.GestureRecognizers.Add(tapResultCell);

                var leagueIcon = new FFImageLoading.Forms.CachedImage
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HeightRequest = 20,
                };
                leagueIcon.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "LeagueId");
                resultCell.Children.Add(leagueIcon, 0, 0);


                Label leagueName = new Label
                {
                    TextColor = (Color)Application.Current.Resources["BGGold"],
                    FontFamily = "FontMonserratBold",
                    FontSize = Convert.ToDouble("12"),
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };

                leagueName.SetBinding(Label.TextProperty, "LeagueName");
                resultCell.Children.Add(leagueName, 1, 0);
                cellWrapper.Children.Add(resultCell);
                // The wrapper's 2-unit top and bottom padding leaves a thin strip of the wrapper's
                // brush visible above and below the grid.
                cell.View = cellWrapper;
                return cell;
            });
            return dataTemplate;
        }
    }
}
