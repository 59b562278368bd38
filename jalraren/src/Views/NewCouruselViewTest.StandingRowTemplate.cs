/*
 * Builds the row template for a season standings list and handles taps on its rows.
 * CreateStandingItemTemplate returns a DataTemplate whose factory builds a fresh ViewCell for each
 * row: a StackLayout holding a thirteen-column Grid of bound labels and images, followed by a
 * one-unit separator line. CreateDetailLabel supplies most of the grid's column labels with shared
 * styling. A tap recognizer on each row calls standingTeamDetail_Tapped, which reads the row's
 * bound item and pushes a team page using the page's seasonId and groupId.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.MtAdmob;
using static jalraren.Models.SeasonTables;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        async void standingTeamDetail_Tapped(object sender, EventArgs e)
        {
            // The row data is read from the tapped view's binding context when the tap happens,
            // not captured when the cell is built, so it follows whatever item the cell currently
            // shows. This expects that item to be a BasicSeasonTableLast.
            var s = (sender as View).BindingContext as BasicSeasonTableLast;
            // The team id and name come from the row, while seasonId and groupId come from the
            // page, so every row in one list opens the same season and group.
            await Navigation.PushAsync(new TeamCaouruselPage(s.id, s.Team, seasonId, groupId));
        }

        DataTemplate CreateStandingItemTemplate()
        {
            // The factory runs once per realized cell, so each cell gets its own StackLayout, grid
            // and tap recognizer rather than sharing them.
            return new DataTemplate(() =>
            {
                var cell = new ViewCell();

                var stack = new StackLayout
                {
                    Padding = new Thickness(0, 5, 0, 0)
                };
                stack.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

                var standingTeamDetail = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                standingTeamDetail.Tapped += standingTeamDetail_Tapped;
                stack.GestureRecognizers.Add(standingTeamDetail);

                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Star widths are proportional. These thirteen weights add up to 0.71, so the team
                // column at 0.22 gets about 31 percent of the row width, and each 0.04 column gets
                // about 5.6 percent.
                foreach (var width in new[] { 0.06, 0.02, 0.05, 0.22, 0.03, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 0.05, 0.04 })
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });

                var listNum = new Label
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    Padding = new Thickness(0, 0, 5, 0),
                    FontFamily = "FontRobotoR",
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetRow(listNum, 0);
                Grid.SetColumn(listNum, 0);
                listNum.SetBinding(Label.TextProperty, "ListNum");
                // The FontSize of 11 set after the dynamic style is a local value, so it takes
                // precedence over any size the style sets.
                listNum.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                listNum.FontSize = 11;
                // The position cell takes its background and text colour from the row item, which
                // lets each row tint its rank separately from the row background.
                listNum.SetBinding(VisualElement.BackgroundColorProperty, "OutComeColor");
                listNum.SetBinding(Label.TextColorProperty, "TextColor");
                grid.Children.Add(listNum);

                var statusFlag = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End,
                    WidthRequest = 12
                };
                Grid.SetRow(statusFlag, 0);
                Grid.SetColumn(statusFlag, 1);
                statusFlag.SetBinding(Image.SourceProperty, "StatusFlag");
                grid.Children.Add(statusFlag);

                var imgTeamFlag = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 20
                };
                Grid.SetRow(imgTeamFlag, 0);
                Grid.SetColumn(imgTeamFlag, 2);
                imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
                grid.Children.Add(imgTeamFlag);

                var team = CreateDetailLabel(3, "Team");
                team.HorizontalOptions = LayoutOptions.Start;
                // The team name is the only text that truncates with an ellipsis; the other labels
                // use NoWrap.
                team.LineBreakMode = LineBreakMode.TailTruncation;
                grid.Children.Add(team);

                var statusPoint = CreateDetailLabel(4, "StatusPoint");
                statusPoint.HorizontalOptions = LayoutOptions.Start;
                // This binding replaces the fixed black text colour that CreateDetailLabel gives
                // every label.
                statusPoint.SetBinding(Label.TextColorProperty, "StatusColor");
                statusPoint.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(statusPoint);

                grid.Children.Add(CreateDetailLabel(5, "Ended"));
                grid.Children.Add(CreateDetailLabel(6, "Winned"));
                grid.Children.Add(CreateDetailLabel(7, "Drawed"));
                grid.Children.Add(CreateDetailLabel(8, "Lossed"));
                grid.Children.Add(CreateDetailLabel(9, "Golaed"));
                grid.Children.Add(CreateDetailLabel(10, "Eated"));
                grid.Children.Add(CreateDetailLabel(11, "Averaged"));

                var points = CreateDetailLabel(12, "Points");
                // Setting red after CreateDetailLabel overrides its default black text colour for
                // the points column.
                points.TextColor = Color.Red;
                points.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(points);

                stack.Children.Add(grid);

                // The BoxView is added after the grid, so it draws as a thin divider under each
                // row.
                stack.Children.Add(new BoxView
                {
                    BackgroundColor = Color.FromRgb(0x7F, 0x8F, 0xA6),
                    HeightRequest = 1,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });

                cell.View = stack;
                return cell;
            });
        }

        /// <summary>
        /// Places a label in row 0 at the given grid column and binds its text to the given
        /// property path. Callers add the label to the grid themselves and may override its colour
        /// or alignment afterwards.
        /// </summary>
        Label CreateDetailLabel(int column, string path)
        {
            var label = new Label
            {
                FontFamily = "FontRobotoR",
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, path);
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            label.FontSize = 11;
            return label;
        }
    }
}
