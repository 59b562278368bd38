/*
 * Builds one row of a head-to-head match list in code and returns it as a ViewCell. The cell's
 * content is a padded, tappable StackLayout holding a one-row, seven-column Grid of labels: date,
 * home name, home score, a fixed "-", away score, away name and a coloured result badge. Each
 * label reads its text from the row's BindingContext through string property paths, so the data
 * object needs properties with those exact names. The tap handler comes from the root page, so
 * root has to be assigned before LoadDataTemplate runs. Each call creates fresh controls and a
 * fresh recognizer, so no row shares a view with another row.
 */
using jalraren.Resources;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class BasketballCouruselViewTest : ContentPage
    {
        private sealed partial class HeadToHeadRow
        {
            internal BasketballCouruselViewTest root;

            internal object LoadDataTemplate()
            {
                // A new recognizer is made on every call because one recognizer instance is
                // attached to one view. A single tap is enough to raise Tapped.
                var tappedH2h = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tappedH2h.Tapped += root.tappedH2h_Tapped;

                var container = new StackLayout
                {
                    Padding = new Thickness(5d, 5d, 5d, 5d),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(container, 1);
                // The row background comes from the bound item, which lets alternate rows or
                // highlighted matches use their own colour.
                container.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");
                // The recognizer is attached to the outer layout, so a tap anywhere in the padded
                // row raises it, including taps on the labels.
                container.GestureRecognizers.Add(tappedH2h);

                var grid = new Grid();
                // The row height is fixed at 30 units, so it does not grow with wrapped text.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // The star values add up to 1.00 (0.14+0.27+0.10+0.02+0.10+0.27+0.10), so each one
                // is that column's share of the width. On 350 units of width, the name columns get
                // 94.5 units each and the separator column gets 7.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.27, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.27, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });

                var lblResult = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 11d,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0d, 0d, 0d, 1d)
                };
                Grid.SetRow(lblResult, 0);
                Grid.SetColumn(lblResult, 0);
                // If the bound object has no property with this name, the binding fails without
                // throwing and the label stays empty.
                lblResult.SetBinding(Label.TextProperty, "eventdate");
                grid.Children.Add(lblResult);

                var homeNameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.End,
                    FontSize = 12d,
                    TextColor = Color.Black
                };
                Grid.SetRow(homeNameLabel, 0);
                Grid.SetColumn(homeNameLabel, 1);
                homeNameLabel.SetBinding(Label.TextProperty, "homeName");
                grid.Children.Add(homeNameLabel);

                var homeScoreLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12d,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetRow(homeScoreLabel, 0);
                Grid.SetColumn(homeScoreLabel, 2);
                homeScoreLabel.SetBinding(Label.TextProperty, "scoreHome");
                grid.Children.Add(homeScoreLabel);

                var separatorLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12d,
                    FontAttributes = FontAttributes.Bold,
                    Text = "-",
                    TextColor = Color.Black
                };
                Grid.SetRow(separatorLabel, 0);
                Grid.SetColumn(separatorLabel, 3);
                grid.Children.Add(separatorLabel);

                var awayScoreLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 12d,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetRow(awayScoreLabel, 0);
                Grid.SetColumn(awayScoreLabel, 4);
                awayScoreLabel.SetBinding(Label.TextProperty, "scoreAway");
                grid.Children.Add(awayScoreLabel);

                var awayNameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRobotoM",
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 12d,
                    TextColor = Color.Black
                };
                Grid.SetRow(awayNameLabel, 0);
                Grid.SetColumn(awayNameLabel, 5);
                awayNameLabel.SetBinding(Label.TextProperty, "awayName");
                grid.Children.Add(awayNameLabel);

                var resultBadge = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoR",
                    FontSize = 10d,
                    TextColor = Color.White,
                    WidthRequest = 20d,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetRow(resultBadge, 0);
                Grid.SetColumn(resultBadge, 6);
                resultBadge.SetBinding(Label.TextProperty, "matchResult");
                // Both the badge text and the badge background come from the item, so the result
                // code and its colour change together.
                resultBadge.SetBinding(VisualElement.BackgroundColorProperty, "matchResultColor");
                grid.Children.Add(resultBadge);

                container.Children.Add(grid);

                var cell = new ViewCell();
                // The layout becomes the cell's view. The method returns the cell typed as object.
                cell.View = container;
                return cell;
            }
        }
    }
}
