/*
 * Builds, in code, the row shown for each match on the game page: a rounded dark frame holding a
 * four-column grid with a sort value, a time, a match name and three small choice buttons.
 * LoadDataTemplate assembles the row and calls CreateChoiceButton once per button column. Each
 * button gets its gradient through FindBrush. Every tap is forwarded to handlers on root, so root
 * has to be assigned before any row is built. The label texts come from bindings on the cell's
 * data.
 */
#pragma warning disable 1591

using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace jalraren.Views {
    public partial class GamePlayPage : ContentPage {
        
        private sealed partial class MatchCellTemplate {
            /// <summary>
            /// The page whose handlers the row and choice taps call.
            /// </summary>
            internal GamePlayPage root;

            /// <summary>
            /// Builds a new set of views on every call, so no view instance is shared between rows.
            /// </summary>
            internal object LoadDataTemplate() {
                var cellFrame = new Frame();
                cellFrame.CornerRadius = 5F;
                cellFrame.BackgroundColor = Color.FromRgb(46, 46, 46);
                cellFrame.HeightRequest = 50D;
                cellFrame.Padding = new Thickness(1D);
                cellFrame.Margin = new Thickness(2D);

                var rowGrid = new Grid();
                rowGrid.SetValue(Grid.RowProperty, 0);
                // The first column is fixed at 20 units and the rest is split 1.2 : 1.8 : 1. For
                // example, with 320 units left over, the time gets 96, the name 144 and the
                // buttons 80.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20D) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.2D, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.8D, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var rowTap = new TapGestureRecognizer();
                // The handler is taken from root at the moment the cell is built, so root must
                // already be set. A tap anywhere on the row reaches TapGestureRecognizer_Tapped_1.
                rowTap.Tapped += new System.EventHandler(root.TapGestureRecognizer_Tapped_1);
                rowGrid.GestureRecognizers.Add(rowTap);

                var sortLabel = new Label();
                // The path is resolved against the cell's BindingContext. A missing property
                // leaves the label blank instead of throwing.
                sortLabel.SetBinding(Label.TextProperty, "Sort");
                sortLabel.FontFamily = "MontserratBold";
                sortLabel.VerticalTextAlignment = TextAlignment.Center;
                sortLabel.HorizontalTextAlignment = TextAlignment.Center;
                sortLabel.TextColor = Color.White;
                rowGrid.Children.Add(sortLabel);

                var timeLabel = new Label();
                Grid.SetColumn(timeLabel, 1);
                timeLabel.SetBinding(Label.TextProperty, "TimeText");
                timeLabel.FontFamily = "MontserratBold";
                timeLabel.Padding = new Thickness(5D, 5D);
                timeLabel.VerticalOptions = LayoutOptions.Center;
                timeLabel.FontSize = 12D;
                timeLabel.TextColor = Color.White;
                timeLabel.HorizontalTextAlignment = TextAlignment.Center;
                rowGrid.Children.Add(timeLabel);

                var matchNameLabel = new Label();
                Grid.SetColumn(matchNameLabel, 2);
                matchNameLabel.SetBinding(Label.TextProperty, "MatchName");
                matchNameLabel.FontSize = 12D;
                matchNameLabel.FontFamily = "MontserratBold";
                matchNameLabel.VerticalOptions = LayoutOptions.Center;
                matchNameLabel.TextColor = Color.White;
                rowGrid.Children.Add(matchNameLabel);

                var buttonsGrid = new Grid();
                Grid.SetColumn(buttonsGrid, 3);
                buttonsGrid.ColumnSpacing = 0D;
                buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // There is one button per star column, so the three buttons share the last
                // column's width equally.
                buttonsGrid.Children.Add(CreateChoiceButton(0));
                buttonsGrid.Children.Add(CreateChoiceButton(1));
                buttonsGrid.Children.Add(CreateChoiceButton(2));
                rowGrid.Children.Add(buttonsGrid);

                cellFrame.Content = rowGrid;

                var viewCell = new ViewCell();
                viewCell.View = cellFrame;
                return viewCell;
            }

            /// <summary>
            /// column picks one of the three equal columns of the buttons grid.
            /// </summary>
            private StackLayout CreateChoiceButton(int column) {
                var buttonLayout = new StackLayout();
                Grid.SetColumn(buttonLayout, column);
                buttonLayout.VerticalOptions = LayoutOptions.FillAndExpand;
                buttonLayout.HorizontalOptions = LayoutOptions.Fill;
                // Through the toolkit's touch effect, the whole layout grows to 1.5 times its size
                // while pressed.
                buttonLayout.SetValue(TouchEffect.PressedScaleProperty, 1.5D);
                var buttonTap = new TapGestureRecognizer();
                // The tap is attached to the filling layout rather than the 20 by 20 frame, so the
                // whole column area answers it.
                buttonTap.Tapped += new System.EventHandler(root.TapGestureRecognizer_Tapped);
                buttonLayout.GestureRecognizers.Add(buttonTap);

                var buttonFrame = new Frame();
                buttonFrame.HorizontalOptions = LayoutOptions.Center;
                buttonFrame.VerticalOptions = LayoutOptions.CenterAndExpand;
                buttonFrame.CornerRadius = 5F;
                buttonFrame.BorderColor = Color.GhostWhite;
                buttonFrame.HasShadow = false;
                buttonFrame.Padding = new Thickness(1D);
                buttonFrame.HeightRequest = 20D;
                buttonFrame.WidthRequest = 20D;
                // If no brush is found, the frame is left without a gradient background.
                buttonFrame.Background = FindBrush("WhiteGradient");
                buttonLayout.Children.Add(buttonFrame);
                return buttonLayout;
            }

            /// <summary>
            /// Looks in the page's own resources first, then in the application's, and returns null
            /// when neither holds the key. A page entry under the key that is not a Brush yields
            /// null without falling back to the application.
            /// </summary>
            private Brush FindBrush(string key) {
                object value;
                if (root.Resources != null && root.Resources.TryGetValue(key, out value))
                    return value as Brush;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value as Brush;
                return null;
            }
        }
    }
}
#pragma warning restore 1591
