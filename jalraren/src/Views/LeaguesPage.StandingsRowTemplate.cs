/*
 * Builds, in code, the view for one row of the league standings list in LeaguesPage: a vertical
 * stack holding an 11-column grid of bound labels and a flag image, followed by a thin divider
 * line. The row's BindingContext, set by the list to one team item, supplies every displayed value
 * through property-name bindings. Taps anywhere on the row go to the page's
 * TapGestureRecognizer_Tapped handler through the root field, so root has to be assigned before
 * LoadDataTemplate runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views {
    public partial class LeaguesPage : ContentPage {
        private sealed partial class StandingsRow {
            /// <summary>
            /// Owning page, read only when wiring the tap handler, so a null value here makes
            /// LoadDataTemplate throw at that point.
            /// </summary>
            internal LeaguesPage root;

            /// <summary>
            /// Builds one standings row for the list (a CollectionView, so the row is a view, not a
            /// cell); each call yields a fresh row, so the list can create one per team without
            /// sharing views.
            /// </summary>
            internal object LoadDataTemplate() {
                var rowLayout = new StackLayout();
                var grid = new Grid();

                var nameScope = new NameScope();
                // The name scope is attached to the row so "imgTeamFlag" is looked up per row,
                // and rows never clash over the same name.
                NameScope.SetNameScope(rowLayout, nameScope);

                var positionLabel = new Label();
                var teamFlag = new Image();
                ((INameScope)nameScope).RegisterName("imgTeamFlag", teamFlag);
                // Sets StyleId to the registered name only when nothing assigned one earlier, so
                // an existing value is kept.
                if (teamFlag.StyleId == null)
                    teamFlag.StyleId = "imgTeamFlag";

                rowLayout.Padding = new Thickness(0, 5, 0, 0);
                // The recognizer sits on the outer stack, so a tap on any cell or on the divider
                // reaches the same page handler.
                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tapGesture.Tapped += root.TapGestureRecognizer_Tapped;
                rowLayout.GestureRecognizers.Add(tapGesture);

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Star widths are relative, so only their ratios matter: they sum to 0.71, giving
                // the team-name column 0.29 / 0.71, about 41% of the row, and each 0.04 column
                // about 5.6%. The eleven entries map to position, flag, team, seven stats and
                // points, columns 0 to 10, so adding a column means adding a width here too.
                double[] columnWidths = { 0.04, 0.05, 0.29, 0.04, 0.04, 0.04, 0.04, 0.04, 0.04, 0.05, 0.04 };
                foreach (double width in columnWidths)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });

                Grid.SetRow(positionLabel, 0);
                Grid.SetColumn(positionLabel, 0);
                positionLabel.FontFamily = "FontRobotoM";
                positionLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                positionLabel.HorizontalTextAlignment = TextAlignment.Center;
                positionLabel.VerticalTextAlignment = TextAlignment.Center;
                positionLabel.VerticalOptions = LayoutOptions.FillAndExpand;
                // ListNum, OutComeColor and TextColor are read from the team item, so the position
                // cell's background and text colour can differ from row to row.
                positionLabel.SetBinding(Label.TextProperty, "ListNum");
                positionLabel.LineBreakMode = LineBreakMode.NoWrap;
                // Values set directly afterwards, such as FontSize and FontAttributes, take
                // precedence over setters in this dynamic style, which otherwise follows the
                // resource if it is replaced.
                positionLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                positionLabel.FontSize = 11;
                positionLabel.FontAttributes = FontAttributes.Bold;
                positionLabel.SetBinding(VisualElement.BackgroundColorProperty, "OutComeColor");
                positionLabel.SetBinding(Label.TextColorProperty, "TextColor");
                grid.Children.Add(positionLabel);

                Grid.SetRow(teamFlag, 0);
                Grid.SetColumn(teamFlag, 1);
                teamFlag.SetBinding(Image.SourceProperty, "Flag");
                teamFlag.VerticalOptions = LayoutOptions.Center;
                // Requests a 20-unit height so flag images of differing sizes display at one
                // height.
                teamFlag.HeightRequest = 20d;
                grid.Children.Add(teamFlag);

                var teamLabel = new Label();
                Grid.SetRow(teamLabel, 0);
                Grid.SetColumn(teamLabel, 2);
                teamLabel.FontFamily = "FontRobotoM";
                teamLabel.TextColor = new Color(0d, 0d, 0d, 1d);
                teamLabel.HorizontalOptions = LayoutOptions.Start;
                teamLabel.VerticalTextAlignment = TextAlignment.Center;
                teamLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                teamLabel.SetBinding(Label.TextProperty, "Team");
                // Long team names are cut with an ellipsis at the end rather than wrapping,
                // keeping the row to a single line.
                teamLabel.LineBreakMode = LineBreakMode.TailTruncation;
                teamLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                teamLabel.FontSize = 11;
                grid.Children.Add(teamLabel);

                // Shared builder for the stat cells in columns 3 to 10; each call returns a new
                // label bound to the given path, centred in its column, without wrapping.
                Label CreateStatLabel(int column, string path, Color textColor) {
                    var label = new Label();
                    Grid.SetRow(label, 0);
                    Grid.SetColumn(label, column);
                    label.FontFamily = "FontRobotoM";
                    label.TextColor = textColor;
                    label.HorizontalOptions = LayoutOptions.Center;
                    label.VerticalTextAlignment = TextAlignment.Center;
                    label.VerticalOptions = LayoutOptions.CenterAndExpand;
                    label.SetBinding(Label.TextProperty, path);
                    label.LineBreakMode = LineBreakMode.NoWrap;
                    label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                    label.FontSize = 11;
                    return label;
                }

                var black = new Color(0d, 0d, 0d, 1d);
                // Binding paths must match the item's property names exactly as spelled, including
                // Winned, Golaed and Eated.
                grid.Children.Add(CreateStatLabel(3, "Ended", black));
                grid.Children.Add(CreateStatLabel(4, "Winned", black));
                grid.Children.Add(CreateStatLabel(5, "Drawed", black));
                grid.Children.Add(CreateStatLabel(6, "Lossed", black));
                grid.Children.Add(CreateStatLabel(7, "Golaed", black));
                grid.Children.Add(CreateStatLabel(8, "Eated", black));
                grid.Children.Add(CreateStatLabel(9, "Averaged", black));

                // Points uses the same builder but is drawn red and bold to set it apart.
                var pointsLabel = CreateStatLabel(10, "Points", Color.Red);
                pointsLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(pointsLabel);

                rowLayout.Children.Add(grid);

                // The divider is the stack's second child, so it sits below the grid as a 1-unit
                // line across the row.
                var divider = new BoxView();
                divider.BackgroundColor = new Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1d);
                divider.HeightRequest = 1d;
                divider.VerticalOptions = LayoutOptions.End;
                divider.HorizontalOptions = LayoutOptions.FillAndExpand;
                rowLayout.Children.Add(divider);

                // The row is returned as an object with no BindingContext of its own, so its
                // bindings resolve once the list assigns a team item.
                return rowLayout;
            }
        }
    }
}
