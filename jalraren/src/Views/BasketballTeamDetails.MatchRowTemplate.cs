/*
 * Builds one match row for a list on the basketball team details page and returns it as a
 * ViewCell. The cell holds a padded StackLayout whose background and tap handling cover the whole
 * row. Inside it, a one-row, seven-column Grid shows, in order: date, home name, home score, a
 * fixed "-", away score, away name and a small result badge. Every displayed value except the dash
 * comes from a binding path on the cell's BindingContext. A tap anywhere on the row is sent to
 * root.tappedH2h_Tapped.
 */
namespace jalraren.Views
{
    using global::Xamarin.CommunityToolkit.Extensions;
    using global::Xamarin.CommunityToolkit.UI.Views;
    using global::Xamarin.Essentials;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    using System;

    public partial class BasketballTeamDetails : global::Xamarin.Forms.ContentPage
    {
        private sealed partial class DailyItemTemplate
        {
            /// <summary>
            /// Each call builds a new tree of views, with its own name scope and gesture
            /// recognizer, and returns it as a ViewCell. No view is shared between rows, so the
            /// method can be called once per list item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Every element is created before any property is set. The tree is assembled
                // bottom-up further down: labels go into the grid, the grid into rowStack, and
                // rowStack into the cell.
                global::Xamarin.Forms.TapGestureRecognizer tapGesture = new global::Xamarin.Forms.TapGestureRecognizer();
                global::Xamarin.Forms.RowDefinition rowDefinition = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.ColumnDefinition dateColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition homeNameColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition homeScoreColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition separatorColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition awayScoreColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition awayNameColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition resultColumn = new global::Xamarin.Forms.ColumnDefinition();
                // The date, score and separator labels are SRLabel instances. The name and result
                // labels are plain Xamarin.Forms Labels. Both kinds are configured through the
                // same Label bindable properties.
                SRLabel dateLabel = new SRLabel();
                global::Xamarin.Forms.Label homeNameLabel = new global::Xamarin.Forms.Label();
                SRLabel homeScoreLabel = new SRLabel();
                SRLabel separatorLabel = new SRLabel();
                SRLabel awayScoreLabel = new SRLabel();
                global::Xamarin.Forms.Label awayNameLabel = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Label resultLabel = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.StackLayout resultStack = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
                global::Xamarin.Forms.StackLayout rowStack = new global::Xamarin.Forms.StackLayout();
                global::Xamarin.Forms.ViewCell cell = new global::Xamarin.Forms.ViewCell();
                // The name scope is attached to this cell only. Each row can therefore register
                // "tappedH2h" and "lblResult" without clashing with the same names in other rows.
                global::Xamarin.Forms.Internals.NameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)cell, (global::Xamarin.Forms.Internals.INameScope)nameScope);
                ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("tappedH2h", (object)tapGesture);
                // StyleId is filled with the registered name only when nothing has set one
                // already. An existing StyleId is left as it is.
                if (tapGesture.StyleId == null)
                {
                    tapGesture.StyleId = "tappedH2h";
                }
                ((global::Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("lblResult", (object)dateLabel);
                // The date label, not the result badge, is registered under the name "lblResult".
                // Any lookup of that name within this cell returns the date label.
                if (dateLabel.StyleId == null)
                {
                    dateLabel.StyleId = "lblResult";
                }
                rowStack.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                // The row background is bound to "itembgcolorhex" on the item. Each row can
                // therefore take its colour from its own data.
                rowStack.SetBinding(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, "itembgcolorhex");
                rowStack.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(5, 5, 5, 5));
                rowStack.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                // The recognizer fires on a single tap. It sits on rowStack rather than on a
                // single label, so taps on padding and on any child count.
                tapGesture.SetValue(global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
                // Every row built here subscribes the same handler on root. The handler is not
                // given any row-specific argument by this code.
                tapGesture.Tapped += new global::System.EventHandler(root.tappedH2h_Tapped);
                rowStack.GestureRecognizers.Add(tapGesture);
                // The single grid row has an absolute height of 30 units. Its height does not
                // change with the content or font size.
                rowDefinition.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLength(30));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(rowDefinition);
                // The seven star weights add up to 0.25+0.35+0.12+0.08+0.12+0.35+0.08 = 1.35, and
                // each column gets its weight divided by 1.35. For example, with 270 units of grid
                // width the date column gets 50, each name column 70, each score column 24, and
                // the separator and result columns 16 each.
                dateColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.25, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(dateColumn);
                homeNameColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.35, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(homeNameColumn);
                homeScoreColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.12, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(homeScoreColumn);
                separatorColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.08, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(separatorColumn);
                awayScoreColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.12, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(awayScoreColumn);
                awayNameColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.35, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(awayNameColumn);
                resultColumn.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLength(0.08, global::Xamarin.Forms.GridUnitType.Star));
                ((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(resultColumn);
                // Every grid child is placed in row 0, which is the only row defined. The column
                // attached property alone decides where each child appears.
                dateLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                // Dates may wrap onto several lines, unlike the team names below.
                dateLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.WordWrap);
                dateLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRoboto");
                dateLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(5, 5, 5, 5));
                dateLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                dateLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                // FontSizeConverter turns the invariant string "11" into the numeric size 11. The
                // same pattern is used for the 13-point and 10-point sizes elsewhere.
                dateLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("11"));
                dateLabel.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                // Color(0, 0, 0, 1) is opaque black. It matches the Color.Black used by the other
                // labels.
                dateLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0, 0, 0, 1));
                dateLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "eventdate");
                grid.Children.Add(dateLabel);
                homeNameLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                // Tail truncation keeps a long home team name on one line and cuts off its end.
                // This stops the name from pushing into the score column.
                homeNameLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
                homeNameLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoM");
                homeNameLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(5, 5, 5, 5));
                // The 10-unit right margin and End alignment push the home name to the right edge
                // of its column, leaving a gap before the home score. The away name mirrors this
                // with a left margin and Start alignment.
                homeNameLabel.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 10, 0));
                homeNameLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                homeNameLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                homeNameLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("13"));
                homeNameLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "homeName");
                homeNameLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                grid.Children.Add(homeNameLabel);
                homeScoreLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.WordWrap);
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoM");
                // Thickness takes left, top, right, bottom. The score, separator and away-score
                // labels therefore get 5 units of padding only at the top and right.
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(0, 5, 5, 0));
                homeScoreLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
                // EndAndExpand on the home score and StartAndExpand on the away score pull both
                // numbers toward the centred dash. The three together read as one score.
                homeScoreLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("13"));
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                homeScoreLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "scoreHome");
                homeScoreLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                grid.Children.Add(homeScoreLabel);
                separatorLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                separatorLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.WordWrap);
                separatorLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoM");
                separatorLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(0, 5, 5, 0));
                separatorLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
                separatorLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                separatorLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("13"));
                separatorLabel.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                // The separator is the only label with fixed text instead of a binding.
                separatorLabel.SetValue(global::Xamarin.Forms.Label.TextProperty, "-");
                separatorLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                grid.Children.Add(separatorLabel);
                awayScoreLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.WordWrap);
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoM");
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(0, 5, 5, 0));
                awayScoreLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 4);
                awayScoreLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("13"));
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                // The away score is bound to "scoreAway" on the item, just as the home score is
                // bound to "scoreHome".
                awayScoreLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "scoreAway");
                awayScoreLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                grid.Children.Add(awayScoreLabel);
                awayNameLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                // Long away team names are tail-truncated onto one line, like the home name.
                awayNameLabel.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
                awayNameLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoM");
                awayNameLabel.SetValue(global::Xamarin.Forms.Label.PaddingProperty, new global::Xamarin.Forms.Thickness(5, 5, 5, 5));
                awayNameLabel.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(10, 0, 0, 0));
                awayNameLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 5);
                awayNameLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                awayNameLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("13"));
                awayNameLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "awayName");
                awayNameLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
                grid.Children.Add(awayNameLabel);
                // The result badge is wrapped in its own StackLayout in column 6. That wrapper is
                // centred in the cell, so the badge keeps its requested size instead of stretching
                // to fill the column.
                resultStack.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                resultStack.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 6);
                resultStack.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                resultStack.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                resultLabel.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "FontRobotoR");
                resultLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                resultLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                // Both the badge text and the badge background come from the item, through
                // "resulttext" and "resultbackground". White text on that background is the only
                // colour fixed here.
                resultLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "resulttext");
                resultLabel.SetBinding(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, "resultbackground");
                resultLabel.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                resultLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("10"));
                resultLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
                resultLabel.SetValue(global::Xamarin.Forms.Label.LineHeightProperty, 0.0);
                // Text is centred both ways inside the badge, so a short bound value sits in the
                // middle of the square.
                resultLabel.SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
                resultLabel.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Center"));
                // The badge asks for a 20 by 20 square. In the 270-unit example above, column 6 is
                // only 16 units wide, so the request can be larger than the column.
                resultLabel.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20.0);
                resultLabel.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20.0);
                // The badge is added to its wrapper before the wrapper joins the grid. The grid is
                // added to rowStack only after all seven cells are filled.
                resultStack.Children.Add(resultLabel);
                grid.Children.Add(resultStack);
                rowStack.Children.Add(grid);
                // rowStack becomes the cell's only view. Its background binding and tap recognizer
                // therefore apply to the whole visible row.
                cell.View = rowStack;
                // The caller receives the cell as a plain object. It still carries the name scope
                // set earlier.
                return cell;
            }
        }
    }
}
