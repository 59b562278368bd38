/*
 * Builds, in code, the cell template for one standings row: a ViewCell whose StackLayout holds an
 * eleven-column Grid, then a thin separator line. LoadDataTemplate assembles this tree. All ten
 * labels come from CreateCellLabel, which gives them the same font, size, style and vertical
 * alignment and varies only the column, binding path, horizontal placement, wrapping and colour.
 * Every binding path is resolved against the cell's binding context, so the row shows whatever
 * item the list assigns to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views {
    public partial class TeamCaouruselPage : ContentPage {

        private sealed partial class StandingsRow
        {
            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();
                // Each call creates a fresh name scope and attaches it to its own cell. The
                // "imgTeamFlag" name registered below therefore resolves per row, and rows do not
                // collide on it.
                var nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(viewCell, nameScope);

                var stackLayout = new StackLayout();
                stackLayout.Padding = new Thickness(0, 5, 0, 0);
                // The row background comes from the bound item's "itembgcolor" property, so each
                // item can colour its own row.
                stackLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

                var grid = new Grid();
                // Star widths are relative and sum to 0.71. Each column gets its value divided by
                // 0.71 of the grid width: for example, the 0.29 team column takes about 41% and
                // each 0.04 column about 5.6%.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.29, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });

                grid.Children.Add(CreateCellLabel(0, "ListNum", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));

                var imgTeamFlag = new Image();
                ((INameScope)nameScope).RegisterName("imgTeamFlag", imgTeamFlag);
                // StyleId is filled only while it is still null, so an existing value is kept.
                if (imgTeamFlag.StyleId == null)
                    imgTeamFlag.StyleId = "imgTeamFlag";
                Grid.SetRow(imgTeamFlag, 0);
                Grid.SetColumn(imgTeamFlag, 1);
                imgTeamFlag.SetBinding(Image.SourceProperty, "Flag");
                imgTeamFlag.VerticalOptions = LayoutOptions.Center;
                // The flag is held at 20 units tall and centred vertically in column 1.
                imgTeamFlag.HeightRequest = 20d;
                grid.Children.Add(imgTeamFlag);

                // The team label is start-aligned and truncates at the tail. Long text therefore
                // stays within column 2 instead of wrapping onto more lines.
                grid.Children.Add(CreateCellLabel(2, "Team", LayoutOptions.Start, LineBreakMode.TailTruncation, Color.Black));
                grid.Children.Add(CreateCellLabel(3, "Ended", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(4, "Winned", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(5, "Drawed", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(6, "Lossed", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(7, "Golaed", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(8, "Eated", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));
                grid.Children.Add(CreateCellLabel(9, "Averaged", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Black));

                // The points label differs from the others only by its red colour and bold weight.
                // Values set locally, like this bold weight, take precedence over the dynamic
                // style the helper applies.
                var pointsLabel = CreateCellLabel(10, "Points", LayoutOptions.Center, LineBreakMode.NoWrap, Color.Red);
                pointsLabel.FontAttributes = FontAttributes.Bold;
                grid.Children.Add(pointsLabel);

                stackLayout.Children.Add(grid);

                // A one-unit-tall box under the grid draws the line that divides rows.
                var separator = new BoxView();
                separator.BackgroundColor = Color.FromHex("#7F8FA6");
                separator.HeightRequest = 1d;
                separator.VerticalOptions = LayoutOptions.End;
                separator.HorizontalOptions = LayoutOptions.FillAndExpand;
                stackLayout.Children.Add(separator);

                viewCell.View = stackLayout;
                return viewCell;
            }

            /// <summary>
            /// Produces one grid label in row 0 of the given column with its Text bound to path.
            /// The caller still has to add it to the grid.
            /// </summary>
            private static Label CreateCellLabel(int column, string path, LayoutOptions horizontalOptions, LineBreakMode lineBreakMode, Color textColor)
            {
                var label = new Label();
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.FontFamily = "FontRobotoR";
                label.TextColor = textColor;
                label.HorizontalOptions = horizontalOptions;
                label.VerticalTextAlignment = TextAlignment.Center;
                label.VerticalOptions = LayoutOptions.CenterAndExpand;
                label.SetBinding(Label.TextProperty, path);
                label.LineBreakMode = lineBreakMode;
                // The style is applied as a dynamic resource, so it follows changes to that
                // resource at runtime. The font family, colour, size and other properties set
                // directly here still win over the style's setters, whichever order they are set
                // in.
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                label.FontSize = 11;
                return label;
            }
        }
    }
}
