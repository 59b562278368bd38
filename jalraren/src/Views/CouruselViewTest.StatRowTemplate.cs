/*
 * Builds the row template for a list of match statistics, with each row comparing a home value and
 * an away value. Each row shows a label line with the home figure, the statistic name and the away
 * figure. Under it, two thin progress bars share the width and meet in the middle.
 */
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        /// <summary>
        /// Returns a template rather than a view, so every row the list creates gets its own set of
        /// controls, built by the factory lambda.
        /// </summary>
        private DataTemplate CreateStatTemplate()
        {
            return new DataTemplate(() =>
            {
                var container = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var statGrid = new Grid();
                // Fixed 30-unit row, so long values wrap or truncate inside it rather than making
                // the row taller.
                statGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // Star weights 0.20/0.60/0.20 split the width 20%/60%/20%. For example, 300 units
                // of width give columns of 60, 180 and 60.
                statGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
                statGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.60, GridUnitType.Star) });
                statGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });

                var homeLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                // Binding paths are strings resolved against each row's item at runtime. A name
                // that doesn't match a property of that item leaves the label empty and raises no
                // compile error.
                homeLabel.SetBinding(Label.TextProperty, "hstatItem");
                Grid.SetRow(homeLabel, 0);
                Grid.SetColumn(homeLabel, 0);
                statGrid.Children.Add(homeLabel);

                var nameLabel = new Label
                {
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoR",
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 15,
                    TextColor = Color.Black
                };
                // Tail truncation keeps a long statistic name on one line in the middle column.
                nameLabel.SetBinding(Label.TextProperty, "statName");
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                statGrid.Children.Add(nameLabel);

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
                statGrid.Children.Add(awayLabel);

                container.Children.Add(statGrid);

                // Zero spacing lets the two halves touch, so the bars meet exactly at the centre.
                var barGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                // Fixed 5-unit height makes the bars a thin strip under the labels.
                barGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
                barGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
                barGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });

                // Rotation of 180 degrees mirrors the home bar. It then fills from the centre
                // toward the left edge, opposite to the away bar.
                var homeBar = new ProgressBar
                {
                    VerticalOptions = LayoutOptions.Start,
                    ProgressColor = Color.FromHex("#C99810"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.LightGray,
                    Margin = new Thickness(0),
                    Rotation = 180
                };
                // ProgressBar progress is a fraction from 0 to 1. For example, 0.5 fills half of
                // this bar's column, which is a quarter of the row.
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
                awayBar.SetBinding(ProgressBar.ProgressProperty, "astatValue");
                Grid.SetRow(awayBar, 0);
                Grid.SetColumn(awayBar, 1);
                barGrid.Children.Add(awayBar);

                container.Children.Add(barGrid);

                // The container is wrapped in a ViewCell because list templates must produce
                // cells, not bare views.
                return new ViewCell { View = container };
            });
        }
    }

}
