/*
 * Builds the interactive pieces of a basketball page: two tap handlers and a row template. Each
 * handler reads the data item bound to the tapped view and pushes a new detail page onto the
 * page's navigation stack. The nested template's LoadDataTemplate builds a list cell that shows a
 * team name beside four period scores. Every part of that cell gets its text through bindings to
 * the row's item.
 */
using System;
using jalraren.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
    public partial class BasketballCouruselViewTest : ContentPage
    {
        /// <summary>
        /// A match row of the bs template opens that match.
        /// </summary>
        async void tappedH2h_Tapped(object sender, EventArgs e)
        {
            // The tapped view's BindingContext must be a Customh2hMatchModel. Any other type
            // throws InvalidCastException, and a null context fails when eventId is read.
            var item = (Customh2hModel.Customh2hMatchModel)((BindableObject)sender).BindingContext;
            // Only the match's eventId and the sport string "BASKETBALL" carry data. The other
            // string arguments are empty and the flag is false.
            await Navigation.PushAsync(new NewBasketballCouruselView(item.eventId, "", "", "", "BASKETBALL", "", false));
        }

        /// <summary>
        /// A standings row of the bt template opens that team.
        /// </summary>
        async void standingTeamDetail_Tapped(object sender, EventArgs e)
        {
            // The cast works the same way as in tappedH2h_Tapped, but here the bound item must be
            // a BasicSeasonDetailTableLast.
            var item = (SeasonTables.BasicSeasonDetailTableLast)((BindableObject)sender).BindingContext;
            // The team's id and Team name are passed on, and the last two string arguments are
            // left empty.
            await Navigation.PushAsync(new BasketballTeamDetails(item.id, item.Team, "", ""));
        }

        private sealed partial class PeriodScoresTemplate
        {
            /// <summary>
            /// Each call creates a new visual tree, so every list row gets its own labels. Those
            /// labels bind to that row's item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The grid has one fixed row, 30 units high.
                var scoreGrid = new Grid();
                scoreGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // Star widths are shared in proportion: 0.40 against four columns of 0.15 gives
                // the name 40% and each period 15%. On a 300-unit-wide grid that is 120 units for
                // the name and 45 for each score.
                scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) });
                scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
                scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
                scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });
                scoreGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) });

                var teamNameLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetColumn(teamNameLabel, 0);
                // Binding paths are resolved against the cell's BindingContext and must match the
                // item's property names exactly.
                teamNameLabel.SetBinding(Label.TextProperty, new Binding("teamName"));
                scoreGrid.Children.Add(teamNameLabel);

                var firstPeriodLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    Padding = new Thickness(5, 5, 5, 5),
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    TextColor = Color.Black
                };
                // Columns 1 to 4 hold FPeriod, SPeriod, TPeriod and FoPeriod, in that order.
                Grid.SetColumn(firstPeriodLabel, 1);
                firstPeriodLabel.SetBinding(Label.TextProperty, new Binding("FPeriod"));
                scoreGrid.Children.Add(firstPeriodLabel);

                var secondPeriodLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                // The second and fourth period labels are bold and padded only on the top and
                // right. The first and third are regular weight with even padding.
                Grid.SetColumn(secondPeriodLabel, 2);
                secondPeriodLabel.SetBinding(Label.TextProperty, new Binding("SPeriod"));
                scoreGrid.Children.Add(secondPeriodLabel);

                var thirdPeriodLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    Padding = new Thickness(5, 5, 5, 5),
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    TextColor = Color.Black
                };
                Grid.SetColumn(thirdPeriodLabel, 3);
                thirdPeriodLabel.SetBinding(Label.TextProperty, new Binding("TPeriod"));
                scoreGrid.Children.Add(thirdPeriodLabel);

                var fourthPeriodLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoR",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetColumn(fourthPeriodLabel, 4);
                fourthPeriodLabel.SetBinding(Label.TextProperty, new Binding("FoPeriod"));
                scoreGrid.Children.Add(fourthPeriodLabel);

                var rowLayout = new StackLayout
                {
                    BackgroundColor = Color.GhostWhite,
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(rowLayout, 1);
                // The grid is the only child of this StackLayout, which supplies the row's
                // GhostWhite background and its inset.
                rowLayout.Children.Add(scoreGrid);

                // A ListView item template must produce a Cell, so the layout is wrapped in a
                // ViewCell.
                var cell = new ViewCell();
                cell.View = rowLayout;
                return cell;
            }
        }
    }
}
