/*
 * Builds the item template for a standings list, where each row is a ViewCell holding a one-row,
 * nine-column Grid of bound labels and an image, with a thin divider beneath it. The factory
 * lambda runs once for each cell the list creates, so every row gets its own controls, tap
 * recognizer and bindings. Those bindings resolve by property name against the row's
 * BindingContext. A tap anywhere on a row goes to the page's TapGestureRecognizer_Tapped handler.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewBasketballLeagues : ContentPage
    {
        private DataTemplate CreateLeagueScoreTemplate()
        {
            // The Func overload defers construction, so nothing is built when this method returns;
            // each invocation of the lambda yields a fresh, independent visual tree for one cell.
            return new DataTemplate(() =>
            {
                TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                tapGesture.NumberOfTapsRequired = 1;
                // The handler is subscribed inside the lambda, so each new recognizer gets it;
                // moving this outside would leave later rows without a tap handler.
                tapGesture.Tapped += TapGestureRecognizer_Tapped;

                Label lblListId = new Label();
                // Binding paths are property names on the row item, and an unmatched path leaves
                // the label's default value rather than throwing.
                lblListId.SetBinding(Label.TextProperty, new Binding("ListNum"));
                // The style is looked up by key at runtime and follows resource changes, but the
                // values set locally below (size, weight, family, alignment) take precedence over
                // any matching style setters.
                lblListId.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                lblListId.FontSize = 11;
                lblListId.FontAttributes = FontAttributes.Bold;
                lblListId.FontFamily = "FontRobotoM";
                lblListId.HorizontalOptions = LayoutOptions.Fill;
                lblListId.HorizontalTextAlignment=Xamarin.Forms.TextAlignment.Center;
                lblListId.SetBinding(Label.TextColorProperty, new Binding("TextColor"));
                lblListId.LineBreakMode = LineBreakMode.NoWrap;
                // Background and text colour come from the item, so each row's number cell can be
                // tinted per row without changing the template.
                lblListId.SetBinding(Label.BackgroundColorProperty, new Binding("OutComeColor"));
                Image teamImage = new Image { StyleId = "imgTeamFlag" };
                teamImage.SetBinding(Image.SourceProperty, new Binding("Flag"));
                teamImage.VerticalOptions = LayoutOptions.CenterAndExpand;
                // The fixed height keeps rows uniform regardless of the source image's pixel size.
                teamImage.HeightRequest = 20;

                Label lblTeam = new Label();
                lblTeam.TextColor = new Color(0, 0, 0, 1);
                lblTeam.FontSize = 11;
                lblTeam.FontFamily = "FontRobotoM";
                lblTeam.HorizontalOptions = LayoutOptions.Start;
                lblTeam.SetBinding(Label.TextProperty, new Binding("Team"));
                // Tail truncation lets long team names end with an ellipsis inside the widest
                // column instead of wrapping and growing the row.
                lblTeam.LineBreakMode = LineBreakMode.TailTruncation;
                lblTeam.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblEnded = new Label();
                lblEnded.TextColor = new Color(0, 0, 0, 1);
                lblEnded.FontSize = 11;
                lblEnded.FontFamily = "FontRobotoM";
                lblEnded.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblEnded.SetBinding(Label.TextProperty, new Binding("Ended"));
                lblEnded.LineBreakMode = LineBreakMode.NoWrap;
                lblEnded.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblWinned = new Label();
                lblWinned.TextColor = new Color(0, 0, 0, 1);
                lblWinned.FontSize = 11;
                lblWinned.FontFamily = "FontRobotoM";
                lblWinned.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblWinned.SetBinding(Label.TextProperty, new Binding("Winned"));
                lblWinned.LineBreakMode = LineBreakMode.NoWrap;
                lblWinned.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblLossed = new Label();
                lblLossed.TextColor = new Color(0, 0, 0, 1);
                lblLossed.FontSize = 11;
                lblLossed.FontFamily = "FontRobotoM";
                lblLossed.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblLossed.SetBinding(Label.TextProperty, new Binding("Lossed"));
                lblLossed.LineBreakMode = LineBreakMode.NoWrap;
                lblLossed.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblGolAed = new Label();
                lblGolAed.TextColor = new Color(0, 0, 0, 1);
                lblGolAed.FontSize = 11;
                lblGolAed.FontFamily = "FontRobotoM";
                lblGolAed.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblGolAed.SetBinding(Label.TextProperty, new Binding("Golaed"));
                lblGolAed.LineBreakMode = LineBreakMode.NoWrap;
                lblGolAed.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblEated = new Label();
                lblEated.TextColor = new Color(0, 0, 0, 1);
                lblEated.FontSize = 11;
                lblEated.FontFamily = "FontRobotoM";
                lblEated.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblEated.SetBinding(Label.TextProperty, new Binding("Eated"));
                lblEated.LineBreakMode = LineBreakMode.NoWrap;
                lblEated.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

                Label lblPoints = new Label();
                // Points is the only label with a fixed red colour plus bold weight, so it stands
                // apart from the black statistic columns.
                lblPoints.TextColor = Color.Red;
                lblPoints.FontSize = 11;
                lblPoints.FontFamily = "FontRobotoM";
                lblPoints.HorizontalOptions = LayoutOptions.CenterAndExpand;
                lblPoints.SetBinding(Label.TextProperty, new Binding("Points"));
                lblPoints.LineBreakMode = LineBreakMode.NoWrap;
                lblPoints.FontAttributes = FontAttributes.Bold;
                lblPoints.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                Grid gridTemplate = new Grid();
                ViewCell cell = new ViewCell();
                // The 5-unit top padding spaces rows apart, and the recognizer is attached here
                // rather than on the grid so the divider area also responds to taps.
                StackLayout stackLayout = new StackLayout { Padding = new Thickness(0, 5, 0, 0), HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.FillAndExpand };
                stackLayout.GestureRecognizers.Add(tapGesture);
                // A single star row lets the grid take whatever height its tallest child needs
                // within the stack.
                gridTemplate.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                // Star widths are relative weights: the nine weights sum to 0.70, so a column gets
                // its weight divided by 0.70 of the grid's width. For example, on a 350-wide grid
                // this column is 0.04/0.70×350 = 20 and the team column is 0.29/0.70×350 = 145.
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.05*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.29*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.08*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.08*") });
                gridTemplate.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*") });
                // Children.Add takes column then row, and the children are added in the same
                // left-to-right order as the column definitions above. Adding or removing a column
                // means changing both lists together.
                gridTemplate.Children.Add(lblListId, 0, 0);
                gridTemplate.Children.Add(teamImage, 1, 0);
                gridTemplate.Children.Add(lblTeam, 2, 0);
                gridTemplate.Children.Add(lblEnded, 3, 0);
                gridTemplate.Children.Add(lblWinned, 4, 0);
                gridTemplate.Children.Add(lblLossed, 5, 0);
                gridTemplate.Children.Add(lblGolAed, 6, 0);
                gridTemplate.Children.Add(lblEated, 7, 0);
                gridTemplate.Children.Add(lblPoints, 8, 0);
                // The grid and divider stack vertically, so the divider always sits below the
                // row's content.
                stackLayout.Children.Add(gridTemplate);
                // Colour components are fractions in the 0 to 1 range, and the 1-unit height with
                // FillAndExpand makes the line span the row.
                BoxView divider = new BoxView { BackgroundColor = new Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1), HeightRequest = 1, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.FillAndExpand, };
                stackLayout.Children.Add(divider);
                // The stack is the cell's root view, which is why the tap recognizer covers the
                // whole row.
                cell.View = stackLayout;
                return cell;
            });
        }
    }
}
