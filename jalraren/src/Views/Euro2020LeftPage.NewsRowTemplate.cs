/*
 * Builds, in code, the row view for a news list: a 70-unit-high cell whose grid shows a bound
 * banner image and detail text on the left, a two-line header on the right and a coloured line
 * along the bottom. Bindings resolve against each cell's binding context, which must expose
 * NewsMainBanner, NewsDetail and NewsHeader. The enclosing page's tap handler is attached to the
 * whole row, so root must be set before LoadDataTemplate runs.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class Euro2020LeftPage : LeaguesPage
    {
        private sealed class NewsRow
        {
            internal object[] parentValues;
            internal Euro2020LeftPage root;

            public NewsRow()
            {
            }

            /// <summary>
            /// Each call builds a fresh cell tree, so no views are shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell { Height = 70d };

                var grid = new Grid
                {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d,
                    BackgroundColor = Color.GhostWhite
                };
                // Star heights 49, 20 and 1 sum to 70, matching the cell height with zero spacing,
                // so rows come out at about 49, 20 and 1 units; the last row holds the divider.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(49d, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20d, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                // Column 0 gets 0.2 of 1.2 star units, about one sixth of the width: on a 360-wide
                // row that is 60, leaving 300 for the header.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2d, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // root must be non-null here or subscribing throws; taps anywhere on the grid
                // reach the page's handler.
                tap.Tapped += root.TapGestureRecognizer_Tapped_12;
                grid.GestureRecognizers.Add(tap);

                var bannerLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.GhostWhite,
                    HorizontalOptions = LayoutOptions.Start,
                    Padding = new Thickness(10d, 5d, 5d, 5d),
                    HeightRequest = 40d
                };
                Grid.SetRow(bannerLayout, 0);
                Grid.SetColumn(bannerLayout, 0);
                var bannerImage = new Image();
                bannerImage.SetBinding(Image.SourceProperty, "NewsMainBanner");
                bannerImage.HeightRequest = 30d;
                bannerLayout.Children.Add(bannerImage);
                grid.Children.Add(bannerLayout);

                var detailLabel = new Label();
                // No column is set, so the detail text stays in the narrow left column under the
                // banner.
                Grid.SetRow(detailLabel, 1);
                detailLabel.SetBinding(Label.TextProperty, "NewsDetail");
                detailLabel.FontSize = 9d;
                detailLabel.BackgroundColor = Color.GhostWhite;
                detailLabel.Padding = new Thickness(5d, 0d);
                detailLabel.TextColor = Color.FromHex("#444444");
                grid.Children.Add(detailLabel);

                var headerLayout = new StackLayout
                {
                    BackgroundColor = Color.GhostWhite,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Start,
                    Padding = new Thickness(5d, 5d, 15d, 5d),
                    HeightRequest = 50d
                };
                Grid.SetRow(headerLayout, 0);
                Grid.SetColumn(headerLayout, 1);
                // Spanning rows 0 and 1 gives the header the full height above the divider.
                Grid.SetRowSpan(headerLayout, 2);

                var headerLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    BackgroundColor = Color.GhostWhite,
                    MaxLines = 2,
                    HorizontalOptions = LayoutOptions.Start,
                    Padding = new Thickness(0d),
                    FontSize = 14d,
                    TextColor = Color.Black
                };
                headerLabel.SetBinding(Label.TextProperty, "NewsHeader");
                headerLayout.Children.Add(headerLabel);
                grid.Children.Add(headerLayout);

                var divider = new BoxView
                {
                    HeightRequest = 1d,
                    BackgroundColor = Color.FromHex("#009BB4"),
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill
                };
                Grid.SetRow(divider, 2);
                Grid.SetColumn(divider, 0);
                // Spanning both columns makes the divider run the full row width.
                Grid.SetColumnSpan(divider, 2);
                grid.Children.Add(divider);

                cell.View = grid;
                return cell;
            }
        }
    }
}
