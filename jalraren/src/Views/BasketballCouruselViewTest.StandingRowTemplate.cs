/*
 * Builds, in code, the ViewCell for one row of a standings list: a padded StackLayout with a bound
 * background colour, holding a one-row, ten-column Grid of bound labels and a flag image, followed
 * by a thin separator line. Each call to LoadDataTemplate creates a fresh cell with its own name
 * scope, so element names registered in one row never clash with another row's. A single tap
 * anywhere on the row raises the root page's standingTeamDetail_Tapped handler.
 * CreateStandingLabel supplies the shared styling for the nine text cells.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class BasketballCouruselViewTest : ContentPage
    {
        private sealed partial class StandingRow
        {
            /// <summary>
            /// Must be assigned before LoadDataTemplate runs, because that method subscribes this
            /// page's tap handler.
            /// </summary>
            internal BasketballCouruselViewTest root;

            internal object LoadDataTemplate()
            {
                ViewCell cell = new ViewCell();
                INameScope nameScope = new NameScope();
                // Attaching the scope to the cell keeps the RegisterName calls below local to this
                // row.
                NameScope.SetNameScope(cell, nameScope);

                StackLayout itemLayout = new StackLayout();
                itemLayout.Padding = new Thickness(5, 5, 5, 0);
                itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

                TapGestureRecognizer standingTeamDetail = new TapGestureRecognizer();
                standingTeamDetail.StyleId = "standingTeamDetail";
                nameScope.RegisterName("standingTeamDetail", standingTeamDetail);
                standingTeamDetail.NumberOfTapsRequired = 1;
                standingTeamDetail.Tapped += root.standingTeamDetail_Tapped;
                itemLayout.GestureRecognizers.Add(standingTeamDetail);

                Grid grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Star widths are relative and sum to 1.0, so each value is the column's share of
                // the width; for a 400-unit grid the team column gets about 220 units, less column
                // spacing.
                double[] columnWidths = { 0.04, 0.05, 0.55, 0.04, 0.04, 0.04, 0.04, 0.08, 0.08, 0.04 };
                foreach (double width in columnWidths)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                Label listNumLabel = CreateStandingLabel(0, "ListNum");
                // Values set locally in CreateStandingLabel take precedence over setters from this
                // style.
                listNumLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                grid.Children.Add(listNumLabel);

                Image imgTeamFlag = new Image();
                imgTeamFlag.StyleId = "imgTeamFlag";
                nameScope.RegisterName("imgTeamFlag", imgTeamFlag);
                Grid.SetRow(imgTeamFlag, 0);
                Grid.SetColumn(imgTeamFlag, 1);
                imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
                imgTeamFlag.VerticalOptions = LayoutOptions.Center;
                imgTeamFlag.HeightRequest = 20;
                grid.Children.Add(imgTeamFlag);

                Label teamLabel = CreateStandingLabel(2, "Team");
                // Replaces the helper's centred alignment so team names start at the left edge,
                // and tail truncation ends long names with an ellipsis instead of cutting them
                // off.
                teamLabel.HorizontalOptions = LayoutOptions.Start;
                teamLabel.LineBreakMode = LineBreakMode.TailTruncation;
                grid.Children.Add(teamLabel);

                grid.Children.Add(CreateStandingLabel(3, "Ended"));
                grid.Children.Add(CreateStandingLabel(4, "Winned"));
                grid.Children.Add(CreateStandingLabel(5, "Drawed"));
                grid.Children.Add(CreateStandingLabel(6, "Lossed"));
                grid.Children.Add(CreateStandingLabel(7, "Golaed"));
                grid.Children.Add(CreateStandingLabel(8, "Eated"));

                Label puanItemRow = CreateStandingLabel(9, "Points");
                puanItemRow.StyleId = "puanItemRow";
                nameScope.RegisterName("puanItemRow", puanItemRow);
                puanItemRow.TextColor = Color.Red;
                // Besides its text, the points label's visibility follows the item's IsVisible
                // property.
                puanItemRow.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
                puanItemRow.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(puanItemRow);

                itemLayout.Children.Add(grid);

                BoxView separator = new BoxView();
                separator.BackgroundColor = Color.FromHex("#7F8FA6");
                // Forms the row's divider, placed below the grid by the vertical StackLayout.
                separator.HeightRequest = 1;
                separator.VerticalOptions = LayoutOptions.Start;
                separator.HorizontalOptions = LayoutOptions.FillAndExpand;
                itemLayout.Children.Add(separator);

                cell.View = itemLayout;
                return cell;
            }

            /// <summary>
            /// Places a label in row 0 at the given column and binds its Text to textPath on the
            /// row's binding context; callers may change properties afterwards.
            /// </summary>
            private static Label CreateStandingLabel(int column, string textPath)
            {
                Label label = new Label();
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.FontFamily = "FontRobotoR";
                label.TextColor = Color.Black;
                label.HorizontalOptions = LayoutOptions.Center;
                label.SetBinding(Label.TextProperty, textPath);
                label.LineBreakMode = LineBreakMode.NoWrap;
                label.FontSize = 11;
                label.VerticalTextAlignment = TextAlignment.Center;
                return label;
            }
        }
    }
}
