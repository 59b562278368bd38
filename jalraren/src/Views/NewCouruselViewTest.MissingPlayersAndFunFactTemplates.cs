/*
 * Builds two item templates in code for this page. The first makes a 30-unit-high row with two
 * equal columns. It shows the bound Name and Team over a background bound to bgcolor, and sends
 * taps to TapGestureRecognizer_Tapped_5. The second wraps a bound Statement label in a padded
 * GhostWhite stack layout inside a ViewCell. Each factory lambda runs for every item view created,
 * so no controls are shared between rows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        private DataTemplate CreateNameTeamTemplate()
        {
            // The bindings resolve against each item's BindingContext, so items need properties
            // named exactly bgcolor, Name and Team.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HeightRequest = 30d
                };
                grid.SetBinding(VisualElement.BackgroundColorProperty, "bgcolor");
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var tapGesture = new TapGestureRecognizer();
                // A new recognizer is made for each row, but all of them raise the same page
                // handler.
                tapGesture.Tapped += TapGestureRecognizer_Tapped_5;
                grid.GestureRecognizers.Add(tapGesture);

                var nameLabel = new Label
                {
                    Padding = new Thickness(5d, 0d, 0d, 0d),
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                grid.Children.Add(nameLabel);

                var teamLabel = new Label
                {
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Center
                };
                // Without this call the team label would stay in column 0 and overlap the name.
                Grid.SetColumn(teamLabel, 1);
                teamLabel.SetBinding(Label.TextProperty, "Team");
                grid.Children.Add(teamLabel);

                return grid;
            });
        }

        private DataTemplate CreateStatementTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10d, 4d),
                    BackgroundColor = Color.GhostWhite,
                    Margin = new Thickness(0d, 1d)
                };

                var statementLabel = new Label
                {
                    TextColor = Color.Black,
                    BackgroundColor = Color.GhostWhite,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                statementLabel.SetBinding(Label.TextProperty, "Statement");
                layout.Children.Add(statementLabel);

                // This template returns a ViewCell, unlike the grid above, so its host must be one
                // that expects cells.
                return new ViewCell
                {
                    View = layout
                };
            });
        }
    }
}
