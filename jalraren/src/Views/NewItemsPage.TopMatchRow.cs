/*
 * Builds one match row in code as a five-column grid: home logo, home score, kick-off time in a
 * rounded frame, away score, then away logo. Every value comes from bindings with no explicit
 * source, so the row shows whatever object becomes its inherited BindingContext. A tap anywhere on
 * the grid goes to TapGestureRecognizer_Tapped_5.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Resources;
using System.Net.Http;
using Rg.Plugins.Popup.Extensions;
using jalraren.ViewModels;
using FFImageLoading.Forms;

namespace jalraren.Views
{
    public partial class NewItemsPage : ContentPage
    {

        private View CreateMatchRow()
        {
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 5)
            };
            // Star widths are relative, so 0.2/0.1/0.2/0.1/0.2 splits the width 2:1:2:1:2. Out of
            // a total of 0.8, each logo and the time column get 25% and each score gets 12.5%.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

            // The recognizer sits on the whole grid, so taps on any child cell reach the same
            // handler.
            var tap = new TapGestureRecognizer();
            tap.Tapped += TapGestureRecognizer_Tapped_5;
            grid.GestureRecognizers.Add(tap);

            var homeLogo = new CachedImage
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.Center
            };
            // Has no Grid.SetColumn call, so it takes the default column 0. The bound HomeId value
            // must convert to an image source for the logo to load.
            homeLogo.SetBinding(CachedImage.SourceProperty, "HomeId");
            grid.Children.Add(homeLogo);

            var homeScore = new Label
            {
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 15,
                FontAttributes = FontAttributes.Bold
            };
            homeScore.SetBinding(Label.TextProperty, "HomeFTScore");
            Grid.SetColumn(homeScore, 1);
            grid.Children.Add(homeScore);

            object borderColor;
            // The page's own dictionary is checked first, and the application dictionary is used
            // only when the page lacks the key. If neither dictionary has it, the indexer throws.
            if (!Resources.TryGetValue("BGGold", out borderColor))
                borderColor = Application.Current.Resources["BGGold"];

            // The cast requires the resource to be a Color.
            var timeFrame = new Frame
            {
                BorderColor = (Color)borderColor,
                Padding = new Thickness(2),
                BackgroundColor = Color.Transparent,
                CornerRadius = 20,
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 0, 0, 2) : new Thickness(0)
            };
            Grid.SetColumn(timeFrame, 2);

            var timeLabel = new Label
            {
                TextColor = Color.White,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 15,
                FontAttributes = FontAttributes.Bold
            };
            timeLabel.SetBinding(Label.TextProperty, "Time");
            // The label is the frame's content and is not added to the grid itself, so only the
            // frame needs a column.
            timeFrame.Content = timeLabel;
            grid.Children.Add(timeFrame);

            var awayScore = new Label
            {
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 15,
                FontAttributes = FontAttributes.Bold
            };
            awayScore.SetBinding(Label.TextProperty, "AwayFTScore");
            Grid.SetColumn(awayScore, 3);
            grid.Children.Add(awayScore);

            var awayLogo = new CachedImage
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.Center
            };
            // Bound like the home logo, but placed explicitly in the last column.
            awayLogo.SetBinding(CachedImage.SourceProperty, "AwayId");
            Grid.SetColumn(awayLogo, 4);
            grid.Children.Add(awayLogo);

            return grid;
        }
    }
}
