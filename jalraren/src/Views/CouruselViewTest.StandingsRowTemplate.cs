/*
 * Builds one list cell for a team's standings row. The cell is a ViewCell wrapping a vertical
 * StackLayout, which holds a single-row Grid of labels and images followed by a thin separator
 * line. All texts, images and the row background come from bindings against the cell's item. Taps
 * on the row go to the owning page's standingTeamDetail_Tapped handler through root, so root must
 * be assigned before LoadDataTemplate runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        private sealed partial class StandingsRow
        {
            /// <summary>
            /// Owning page whose tap handler each built row subscribes to; if it is still null when
            /// LoadDataTemplate runs, the subscription throws NullReferenceException.
            /// </summary>
            internal CouruselViewTest root;

            internal object LoadDataTemplate()
            {
                var standingTeamDetail = new TapGestureRecognizer();
                var imgTeamFlag = new Image();
                var statusFlag = new Image();
                var grid = new Grid();
                var separator = new BoxView();
                var rowLayout = new StackLayout();
                var viewCell = new ViewCell();

                // Each cell gets its own name scope, so the two names registered below resolve per
                // cell and do not collide across rows; StyleId takes the same name only when it is
                // not already set.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                ((INameScope)nameScope).RegisterName("standingTeamDetail", standingTeamDetail);
                if (standingTeamDetail.StyleId == null)
                    standingTeamDetail.StyleId = "standingTeamDetail";
                ((INameScope)nameScope).RegisterName("imgTeamFlag", imgTeamFlag);
                if (imgTeamFlag.StyleId == null)
                    imgTeamFlag.StyleId = "imgTeamFlag";

                rowLayout.Padding = new Thickness(0, 5, 0, 0);
                rowLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");
                standingTeamDetail.NumberOfTapsRequired = 1;
                // A new recognizer and subscription are made for every cell built, and because the
                // recognizer sits on the whole row layout, a tap anywhere in the row, separator
                // included, fires it.
                standingTeamDetail.Tapped += root.standingTeamDetail_Tapped;
                rowLayout.GestureRecognizers.Add(standingTeamDetail);

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                // Star widths are relative: they sum to 0.71, so the team column (0.24) gets about
                // 34% of the row width and each 0.04 column about 5.6%.
                foreach (var width in new[] { 0.04, 0.05, 0.24, 0.02, 0.03, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 0.05, 0.04 })
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });

                // Shared setup for every label in the row; FontSize is set after the dynamic
                // style, and a locally set value takes precedence over the style's setter.
                Label CreateDetailLabel(int column, LayoutOptions horizontalOptions, string textPath, LineBreakMode lineBreakMode)
                {
                    var label = new Label();
                    Grid.SetRow(label, 0);
                    Grid.SetColumn(label, column);
                    label.FontFamily = "FontRobotoR";
                    label.HorizontalOptions = horizontalOptions;
                    label.VerticalTextAlignment = TextAlignment.Center;
                    label.VerticalOptions = LayoutOptions.CenterAndExpand;
                    label.SetBinding(Label.TextProperty, textPath);
                    label.LineBreakMode = lineBreakMode;
                    label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                    label.FontSize = 11;
                    return label;
                }

                var listNumLabel = CreateDetailLabel(0, LayoutOptions.Center, "ListNum", LineBreakMode.NoWrap);
                listNumLabel.TextColor = new Color(0.0, 0.0, 0.0, 1.0);
                grid.Children.Add(listNumLabel);

                Grid.SetRow(imgTeamFlag, 0);
                Grid.SetColumn(imgTeamFlag, 1);
                imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
                imgTeamFlag.VerticalOptions = LayoutOptions.Center;
                imgTeamFlag.HeightRequest = 20;
                grid.Children.Add(imgTeamFlag);

                var teamLabel = CreateDetailLabel(2, LayoutOptions.Start, "Team", LineBreakMode.TailTruncation);
                teamLabel.TextColor = new Color(0.0, 0.0, 0.0, 1.0);
                grid.Children.Add(teamLabel);

                Grid.SetRow(statusFlag, 0);
                Grid.SetColumn(statusFlag, 3);
                statusFlag.SetBinding(Image.SourceProperty, "StatusFlag");
                statusFlag.VerticalOptions = LayoutOptions.Center;
                statusFlag.HorizontalOptions = LayoutOptions.End;
                statusFlag.WidthRequest = 12;
                grid.Children.Add(statusFlag);

                // Status text colour is bound per item instead of the fixed black used elsewhere.
                var statusLabel = CreateDetailLabel(4, LayoutOptions.Start, "StatusPoint", LineBreakMode.NoWrap);
                statusLabel.SetBinding(Label.TextColorProperty, "StatusColor");
                statusLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(statusLabel);

                // The seven stat paths fill columns 5 through 11 in order, leaving column 12 for
                // points; adding or removing a path shifts that mapping.
                var column = 5;
                foreach (var path in new[] { "Ended", "Winned", "Drawed", "Lossed", "Golaed", "Eated", "Averaged" })
                {
                    var label = CreateDetailLabel(column++, LayoutOptions.Center, path, LineBreakMode.NoWrap);
                    label.TextColor = new Color(0.0, 0.0, 0.0, 1.0);
                    grid.Children.Add(label);
                }

                var pointsLabel = CreateDetailLabel(12, LayoutOptions.Center, "Points", LineBreakMode.NoWrap);
                pointsLabel.TextColor = Color.Red;
                pointsLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(pointsLabel);

                rowLayout.Children.Add(grid);

                // The separator is added after the grid, so the StackLayout places it beneath the
                // row as a 1-unit-tall line spanning the full width.
                separator.BackgroundColor = new Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1.0);
                separator.HeightRequest = 1;
                separator.VerticalOptions = LayoutOptions.Start;
                separator.HorizontalOptions = LayoutOptions.FillAndExpand;
                rowLayout.Children.Add(separator);

                viewCell.View = rowLayout;
                return viewCell;
            }
        }
    }
}
