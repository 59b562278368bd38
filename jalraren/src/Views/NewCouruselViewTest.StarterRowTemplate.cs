/*
 * Builds in code the view cell that serves as one row of a starter list. The cell holds a one-row
 * grid of six star-weighted columns: player image, name, position, substitution icon, card icon,
 * and a goal icon beside its count. That grid sits inside a padded stack layout. Every displayed
 * value is a binding on the cell's binding context, so one template renders whichever item it is
 * given. Tapping the row calls the owning page's lstTeamTab_Tapped through the root field, which
 * must be set before LoadDataTemplate runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        private sealed partial class StarterRow
        {
            /// <summary>
            /// The page that owns the tap handler; if it is null, LoadDataTemplate throws when it
            /// subscribes to Tapped.
            /// </summary>
            internal NewCouruselViewTest root;

            /// <summary>
            /// Each call creates a new, separate tree of views and a new recognizer, so rows share
            /// no view instances; the finished ViewCell is returned typed as object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var lstTeamTab = new TapGestureRecognizer
                {
                    StyleId = "lstTeamTab",
                    NumberOfTapsRequired = 1
                };
                lstTeamTab.Tapped += root.lstTeamTab_Tapped;

                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // Star weights are relative and here sum to 1.09, so each column gets its weight
                // divided by 1.09 of the width; for example, the name column gets 0.50 / 1.09,
                // about 46 percent.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.06, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.04, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.09, GridUnitType.Star) });

                var playerImage = new Image
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HeightRequest = 30
                };
                playerImage.SetBinding(Image.SourceProperty, new Binding("playerImage"));
                // No column is set for the player image, so it takes the default column 0.
                grid.Children.Add(playerImage);

                var lblResult = new Label
                {
                    StyleId = "lblResult",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetColumn(lblResult, 1);
                // The name shows in column 1 and is cut off with an ellipsis when too long, while
                // the position label beside it wraps instead.
                lblResult.SetBinding(Label.TextProperty, new Binding("playerName"));
                grid.Children.Add(lblResult);

                var positionLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetColumn(positionLabel, 2);
                positionLabel.SetBinding(Label.TextProperty, new Binding("position"));
                grid.Children.Add(positionLabel);

                var subImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 15
                };
                Grid.SetColumn(subImage, 3);
                subImage.SetBinding(Image.SourceProperty, new Binding("SubImage"));
                grid.Children.Add(subImage);

                var cardImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 15
                };
                Grid.SetColumn(cardImage, 4);
                cardImage.SetBinding(Image.SourceProperty, new Binding("CardImage"));
                grid.Children.Add(cardImage);

                var goalLayout = new StackLayout
                {
                    Spacing = 1,
                    HorizontalOptions = LayoutOptions.Center,
                    Orientation = StackOrientation.Horizontal
                };
                // The goal icon and its count share column 5 by sitting together in this
                // horizontal stack with 1 unit of spacing.
                Grid.SetColumn(goalLayout, 5);

                var goalImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 15
                };
                goalImage.SetBinding(Image.SourceProperty, new Binding("GoalImage"));
                goalLayout.Children.Add(goalImage);

                var goalText = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    FontSize = 9,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold
                };
                goalText.SetBinding(Label.TextProperty, new Binding("GoalText"));
                goalLayout.Children.Add(goalText);

                grid.Children.Add(goalLayout);

                var layout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(layout, 1);
                // The row background follows each item's itembgcolorhex property, so shading can
                // differ per row.
                layout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("itembgcolorhex"));
                // Because the recognizer is attached to the outer layout, a tap anywhere in the
                // row, padding included, fires it.
                layout.GestureRecognizers.Add(lstTeamTab);
                layout.Children.Add(grid);

                var cell = new ViewCell { View = layout };

                var nameScope = new NameScope();
                // Each cell gets its own name scope, so the same two names can be registered once
                // per row without clashing across rows.
                NameScope.SetNameScope(cell, nameScope);
                ((INameScope)nameScope).RegisterName("lstTeamTab", lstTeamTab);
                ((INameScope)nameScope).RegisterName("lblResult", lblResult);

                // The caller receives the cell with its bindings set but no binding context;
                // values appear once a context is assigned.
                return cell;
            }
        }
    }
}
