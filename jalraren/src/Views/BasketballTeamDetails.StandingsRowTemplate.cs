/*
 * Builds the visual tree for one row of a standings list as a ViewCell, made in code rather than
 * parsed from markup. LoadDataTemplate creates every control first, then fills in each one in its
 * own block: the outer StackLayout, a one-row Grid of nine proportional columns, the label and
 * image in each column, and a thin separator underneath. The cell is then returned to whatever
 * invokes the template. Every displayed value comes from a binding path resolved against the
 * cell's binding context, so the item object must expose properties with exactly these names.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views {
    public partial class BasketballTeamDetails : ContentPage {
        private sealed partial class StandingsItemTemplate {
            /// <summary>
            /// Each call builds a fresh set of controls and a fresh name scope, so no two cells
            /// share element instances; the return type is object, and callers receive the
            /// ViewCell.
            /// </summary>
            internal object LoadDataTemplate() {
                // Every element is created up front and configured further down, which lets the
                // blocks below refer to any of them regardless of order.
                var rowDefinition = new RowDefinition();
                var columnListNum = new ColumnDefinition();
                var columnFlag = new ColumnDefinition();
                var columnTeam = new ColumnDefinition();
                var columnEnded = new ColumnDefinition();
                var columnWinned = new ColumnDefinition();
                var columnLossed = new ColumnDefinition();
                var columnGolaed = new ColumnDefinition();
                var columnEated = new ColumnDefinition();
                var columnPoints = new ColumnDefinition();
                var lblListNum = new Label();
                var imgTeamFlag = new Image();
                var lblTeam = new Label();
                var lblEnded = new Label();
                var lblWinned = new Label();
                var lblLossed = new Label();
                var lblGolaed = new Label();
                var lblEated = new Label();
                var lblPoints = new Label();
                var rowGrid = new Grid();
                var separator = new BoxView();
                var itemLayout = new StackLayout();
                var viewCell = new ViewCell();
                // The name scope is attached to the cell, the root of this tree, so names
                // registered in it are looked up per row and not per page.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                ((INameScope) nameScope).RegisterName("imgTeamFlag", imgTeamFlag);
                // StyleId is filled with the registered name only when nothing has set it yet, so
                // an existing value is kept.
                if (imgTeamFlag.StyleId == null) {
                    imgTeamFlag.StyleId = "imgTeamFlag";
                }
                {
                    // Thickness takes left, top, right and bottom, so a row has 5 units of inset
                    // on three sides and none at the bottom, which leaves the separator flush with
                    // the lower edge.
                    itemLayout.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(5d, 5d, 5d, 0d));
                    // The row colour comes from each item's own data, so rows can differ in
                    // colour; the lowercase path must match the item's property name exactly,
                    // because binding paths are case sensitive.
                    itemLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("itembgcolor"));
                    // With spacing at zero, the grid and the separator sit directly against each
                    // other.
                    itemLayout.SetValue(StackLayout.SpacingProperty, 0d);
                }
                {
                    // A single star row takes all the height the grid is given, so every child
                    // shares one line.
                    rowDefinition.Height = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("*");
                    rowGrid.RowDefinitions.Add(rowDefinition);
                    // Star widths are relative, not percentages: the nine values add up to 0.70,
                    // and each column gets its share of that sum. On a 350-unit-wide grid this
                    // column gets 0.04 / 0.70 × 350 = 20 units, the flag 25, the team name about
                    // 145 and each 0.08 column 40.
                    columnListNum.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                    rowGrid.ColumnDefinitions.Add(columnListNum);
                    columnFlag.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.05*");
                    rowGrid.ColumnDefinitions.Add(columnFlag);
                    // The team column is the widest by far, about 41 percent of the row, because
                    // it holds free text rather than short numbers.
                    columnTeam.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.29*");
                    rowGrid.ColumnDefinitions.Add(columnTeam);
                    columnEnded.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                    rowGrid.ColumnDefinitions.Add(columnEnded);
                    columnWinned.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                    rowGrid.ColumnDefinitions.Add(columnWinned);
                    columnLossed.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                    rowGrid.ColumnDefinitions.Add(columnLossed);
                    columnGolaed.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.08*");
                    rowGrid.ColumnDefinitions.Add(columnGolaed);
                    columnEated.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.08*");
                    rowGrid.ColumnDefinitions.Add(columnEated);
                    columnPoints.Width = (GridLength) new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                    rowGrid.ColumnDefinitions.Add(columnPoints);
                }
                {
                    // Row and column are attached properties read by the parent Grid; they only
                    // take effect because the label is added to rowGrid below.
                    lblListNum.SetValue(Grid.RowProperty, 0);
                    lblListNum.SetValue(Grid.ColumnProperty, 0);
                    lblListNum.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblListNum.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblListNum.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblListNum.SetBinding(Label.TextProperty, new Binding("ListNum"));
                    // NoWrap keeps short numeric values on a single line; with the narrow columns,
                    // long text is clipped instead of growing the row's height.
                    lblListNum.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    // The style is a dynamic resource, so it is looked up by key in the resource
                    // tree at runtime and follows later changes. Values set directly on the label
                    // override the style's setters, so the style only adds properties not assigned
                    // here.
                    lblListNum.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                    // The size goes through the same string converter that markup uses, so "11" is
                    // read as a plain number with the invariant culture.
                    lblListNum.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblListNum);
                }
                {
                    imgTeamFlag.SetValue(Grid.RowProperty, 0);
                    imgTeamFlag.SetValue(Grid.ColumnProperty, 1);
                    // The image source is bound to the item's Flag value; the fixed height of 20
                    // keeps rows from growing to the image's natural size.
                    imgTeamFlag.SetBinding(Image.SourceProperty, new Binding("Flag"));
                    imgTeamFlag.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                    imgTeamFlag.SetValue(VisualElement.HeightRequestProperty, 20d);
                    rowGrid.Children.Add(imgTeamFlag);
                }
                {
                    lblTeam.SetValue(Grid.RowProperty, 0);
                    lblTeam.SetValue(Grid.ColumnProperty, 2);
                    lblTeam.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblTeam.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    // Unlike the number columns, the team name starts at the left edge of its
                    // cell.
                    lblTeam.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                    lblTeam.SetBinding(Label.TextProperty, new Binding("Team"));
                    // Tail truncation cuts off an over-long team name with an ellipsis, so it
                    // cannot spill into the neighbouring number columns.
                    lblTeam.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                    lblTeam.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblTeam);
                }
                {
                    lblEnded.SetValue(Grid.RowProperty, 0);
                    lblEnded.SetValue(Grid.ColumnProperty, 3);
                    lblEnded.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblEnded.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblEnded.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblEnded.SetBinding(Label.TextProperty, new Binding("Ended"));
                    lblEnded.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblEnded.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblEnded);
                }
                {
                    lblWinned.SetValue(Grid.RowProperty, 0);
                    lblWinned.SetValue(Grid.ColumnProperty, 4);
                    lblWinned.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblWinned.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblWinned.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblWinned.SetBinding(Label.TextProperty, new Binding("Winned"));
                    lblWinned.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblWinned.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblWinned);
                }
                {
                    lblLossed.SetValue(Grid.RowProperty, 0);
                    lblLossed.SetValue(Grid.ColumnProperty, 5);
                    lblLossed.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblLossed.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblLossed.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblLossed.SetBinding(Label.TextProperty, new Binding("Lossed"));
                    lblLossed.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblLossed.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblLossed);
                }
                {
                    // This column and the next are twice as wide as the other number columns, so
                    // their values can hold more characters before clipping.
                    lblGolaed.SetValue(Grid.RowProperty, 0);
                    lblGolaed.SetValue(Grid.ColumnProperty, 6);
                    lblGolaed.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblGolaed.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblGolaed.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblGolaed.SetBinding(Label.TextProperty, new Binding("Golaed"));
                    lblGolaed.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblGolaed.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblGolaed);
                }
                {
                    lblEated.SetValue(Grid.RowProperty, 0);
                    lblEated.SetValue(Grid.ColumnProperty, 7);
                    lblEated.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    lblEated.SetValue(Label.TextColorProperty, new Color(0d, 0d, 0d, 1d));
                    lblEated.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblEated.SetBinding(Label.TextProperty, new Binding("Eated"));
                    lblEated.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblEated.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    rowGrid.Children.Add(lblEated);
                }
                {
                    lblPoints.SetValue(Grid.RowProperty, 0);
                    lblPoints.SetValue(Grid.ColumnProperty, 8);
                    lblPoints.SetValue(Label.FontFamilyProperty, "FontRobotoR");
                    // Points is the only label not in black; together with the bold weight below,
                    // it stands out from the other columns.
                    lblPoints.SetValue(Label.TextColorProperty, Color.Red);
                    lblPoints.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                    lblPoints.SetBinding(Label.TextProperty, new Binding("Points"));
                    lblPoints.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                    lblPoints.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("11"));
                    // FontAttributesConverter parses the text "Bold" into the matching enum value,
                    // the same way markup would.
                    lblPoints.SetValue(Label.FontAttributesProperty, new FontAttributesConverter().ConvertFromInvariantString("Bold"));
                    rowGrid.Children.Add(lblPoints);
                }
                {
                    // The grid goes into the layout before the separator, and the stack draws
                    // children in insertion order, so the line always lies below the row.
                    itemLayout.Children.Add(rowGrid);
                }
                {
                    // The separator colour is a fixed value and not bound, so every row uses the
                    // same line regardless of its own background binding.
                    separator.SetValue(VisualElement.BackgroundColorProperty, new Color(0.49803921580314636d, 0.5607843399047852d, 0.6509804129600525d, 1d));
                    // A height request of 1 with Start alignment keeps the line one unit thick;
                    // FillAndExpand stretches it across the whole row width.
                    separator.SetValue(VisualElement.HeightRequestProperty, 1d);
                    separator.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
                    separator.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                    itemLayout.Children.Add(separator);
                }
                {
                    // Setting View last hands the finished tree to the cell; the cell's binding
                    // context then flows down to every binding set above.
                    viewCell.View = itemLayout;
                }
                // The caller takes ownership of this cell; nothing here keeps a reference to it or
                // its children.
                return viewCell;
            }
        }
    }
}
