/*
 * Builds the data template for league header cells, which shows a league logo and name over a
 * full-width background image. Each cell's content is a grid in which the background and a stack
 * holding a two-column logo/name grid share one cell. Taps anywhere on that grid go to the page's
 * TapGestureRecognizer_Tapped_5 handler.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class LiveScoresPage : ContentPage
    {
        private DataTemplate LeagueHeaderTemplate()
        {
            // The factory lambda runs once for each cell created, so every cell gets its own
            // recognizer, views and bindings.
            return new DataTemplate(() =>
            {
                TapGestureRecognizer headerTap = new TapGestureRecognizer();
                headerTap.Tapped += TapGestureRecognizer_Tapped_5;

                Image headerBackground = new Image
                {
                    Source = "leaguesbg.png",
                    Margin = new Thickness(0, 0, 0, 0),
                    Aspect = Aspect.AspectFill,
                    MinimumHeightRequest = 40,
                    HorizontalOptions = LayoutOptions.Fill
                };
                Grid.SetRow(headerBackground, 0);
                Grid.SetColumn(headerBackground, 0);

                Image leagueLogo = new Image
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    MinimumHeightRequest = 30,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                // The source is bound straight to the item's LeagueId with no converter, so that
                // value itself must work as an image source.
                leagueLogo.SetBinding(Image.SourceProperty, "LeagueId");
                // No row is set, so the logo falls into the default row 0.
                Grid.SetColumn(leagueLogo, 0);

                Label leagueName = new Label
                {
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 11,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                leagueName.SetBinding(Label.TextProperty, "LeagueName");
                Grid.SetRow(leagueName, 0);
                Grid.SetColumn(leagueName, 1);

                Grid headerContent = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The fixed 40 row height matches the ViewCell height set below.
                headerContent.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                // Star weights are relative: 0.08 and 0.93 sum to 1.01, so the logo column gets
                // 0.08/1.01, about 7.9% of the width.
                headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.08, GridUnitType.Star) });
                headerContent.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.93, GridUnitType.Star) });
                headerContent.Children.Add(leagueLogo);
                headerContent.Children.Add(leagueName);

                StackLayout headerStack = new StackLayout();
                headerStack.Children.Add(headerContent);

                Grid headerGrid = new Grid();
                headerGrid.GestureRecognizers.Add(headerTap);
                // This grid has no row or column definitions, so both children fill one cell, and
                // the stack added after the background is drawn over it.
                headerGrid.Children.Add(headerBackground);
                headerGrid.Children.Add(headerStack);

                return new ViewCell
                {
                    Height = 40,
                    View = headerGrid
                };
            });
        }
    }
}
