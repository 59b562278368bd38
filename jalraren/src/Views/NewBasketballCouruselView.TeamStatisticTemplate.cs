/*
 * Builds the item template for a per-team statistics list, where each row shows the home value,
 * the statistic name and the away value above two bars that grow outward from the center. The
 * DataTemplate factory creates new views each time it is invoked. Those views bind hstatItem,
 * statName, astatItem, hstatValue and astatValue from the row's item. A header grid and a bar grid
 * are stacked in a padded StackLayout and returned inside a ViewCell, so the template suits a
 * ListView.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballCouruselView : ContentPage
    {
        #region Templates
        /// <summary>
        /// Binding paths are plain strings, so they must match the item's property names exactly or
        /// the views stay unfilled.
        /// </summary>
        private DataTemplate CreateStatisticTemplate()
        {
            return new DataTemplate(() =>
            {
                var headerGrid = new Grid();
                // The 0.20/0.60/0.20 star widths split the row 1:3:1, so on a 300-unit row the
                // values get 60 units each and the name gets 180.
                headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.60, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });

                var homeLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0, 0, 0, 1)
                };
                // The home value sits left-aligned in the left column, mirroring the away value
                // aligned to the end of the right column.
                homeLabel.SetBinding(Label.TextProperty, "hstatItem");
                Grid.SetRow(homeLabel, 0);
                Grid.SetColumn(homeLabel, 0);
                headerGrid.Children.Add(homeLabel);

                // Tail truncation keeps a long statistic name on one line in the middle column,
                // while the value labels may wrap.
                var nameLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 15,
                    TextColor = Color.Black
                };
                nameLabel.SetBinding(Label.TextProperty, "statName");
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                headerGrid.Children.Add(nameLabel);

                var awayLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                awayLabel.SetBinding(Label.TextProperty, "astatItem");
                Grid.SetRow(awayLabel, 0);
                Grid.SetColumn(awayLabel, 2);
                headerGrid.Children.Add(awayLabel);

                // Zero spacing makes the two halves touch, so the bars meet at the center with no
                // gap.
                var barGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                barGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
                // Equal halves give each team the same maximum bar length, so values compare
                // directly.
                barGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
                barGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

                var homeBar = new ProgressBar
                {
                    VerticalOptions = LayoutOptions.Start,
                    ProgressColor = Color.FromHex("#C99810"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.LightGray,
                    Margin = new Thickness(0),
                    Rotation = 180
                };
                // Progress runs from 0 to 1, so a value of 0.75 fills three quarters of the left
                // half, starting at the center.
                homeBar.SetBinding(ProgressBar.ProgressProperty, "hstatValue");
                Grid.SetRow(homeBar, 0);
                Grid.SetColumn(homeBar, 0);
                barGrid.Children.Add(homeBar);

                var awayBar = new ProgressBar
                {
                    VerticalOptions = LayoutOptions.Start,
                    ProgressColor = Color.FromHex("#6AB04C"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.LightGray,
                    Margin = new Thickness(0)
                };
                // Without rotation, the away bar fills from the center toward the right edge.
                awayBar.SetBinding(ProgressBar.ProgressProperty, "astatValue");
                Grid.SetRow(awayBar, 0);
                Grid.SetColumn(awayBar, 1);
                barGrid.Children.Add(awayBar);

                var container = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                container.Children.Add(headerGrid);
                container.Children.Add(barGrid);

                // The ViewCell wrapper is what a ListView item template must return.
                return new ViewCell { View = container };
            });
        }
        #endregion
    }
}
