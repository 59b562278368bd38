/*
 * Builds the row template for a head-to-head match list. Each time the template creates a cell, it
 * builds a tappable StackLayout around a one-row, seven-column Grid of labels. Those labels show
 * the item's date, home and away names and scores, a half-time text and a coloured result badge.
 * All values come from bindings on the row's BindingContext, so the item type must expose these
 * property names. Taps on any row go to the page's tappedH2h_Tapped handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        /// <summary>
        /// The factory lambda runs once per cell the list creates, so every row gets its own views
        /// and its own gesture recognizer rather than sharing one instance.
        /// </summary>
        public DataTemplate LoadH2hTemplate()
        {
            return new DataTemplate(() =>
            {
                // Captures the page so that every row's recognizer subscribes the same page
                // instance's tappedH2h_Tapped method; the sender passed to it is the tapped row's
                // StackLayout, whose BindingContext is that row's item.
                var root = this;
                TapGestureRecognizer tappedH2h = new TapGestureRecognizer();

                StackLayout stackLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(stackLayout, 1);
                // Lets each item choose its own row background, for example to stripe or highlight
                // rows.
                stackLayout.SetBinding(StackLayout.BackgroundColorProperty, "itembgcolorhex");

                // A single tap is enough; the recognizer sits on the whole StackLayout, so tapping
                // any label in the row triggers it.
                tappedH2h.NumberOfTapsRequired = 1;
                tappedH2h.Tapped += root.tappedH2h_Tapped;

                stackLayout.GestureRecognizers.Add(tappedH2h);

                Grid grid = new Grid();
                // The star weights sum to 1.00, so each is a plain fraction of the grid width. On
                // a 370-unit row, the 5-unit padding on both sides leaves 360, giving date 50.4,
                // each name 93.6, each score 18, dash 7.2 and badge area 79.2.
                grid.ColumnDefinitions = new ColumnDefinitionCollection {
                    new ColumnDefinition { Width = new GridLength(0.14, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.26, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.26, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.22, GridUnitType.Star) },
                };
                // A fixed 30-unit row keeps every cell the same height, 40 with the padding,
                // whatever the label contents.
                grid.RowDefinitions = new RowDefinitionCollection {
                    new RowDefinition {Height = new GridLength(30)},
                };

                Label lblResult = new Label
                {
                    FontSize = 11,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = new Color(0, 0, 0, 1),
                    FontFamily = "FontRoboto"
                };
                // Bold 11-point date in the first column, left-aligned so dates line up down the
                // list.
                lblResult.SetBinding(Label.TextProperty, "eventdate");

                grid.Children.Add(lblResult);
                Grid.SetRow(lblResult, 0);
                Grid.SetColumn(lblResult, 0);
                lblResult.HorizontalOptions = LayoutOptions.StartAndExpand;

                // Tail truncation keeps a long team name on one line inside its fixed column
                // instead of wrapping past the 30-unit row height.
                Label lblHome = new Label
                {
                    FontSize = 12,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoM"
                };
                lblHome.SetBinding(Label.TextProperty, "homeName");

                lblHome.TextColor = Color.Black;
                grid.Children.Add(lblHome);
                Grid.SetRow(lblHome, 0);
                Grid.SetColumn(lblHome, 1);
                // Home name is pushed to the end of its column and the away name to the start, so
                // both names sit next to the score block in the middle.
                lblHome.HorizontalOptions = LayoutOptions.End;

                Label dash = new Label
                {
                    Text = "-",
                    TextColor = Color.Black,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoM"
                };

                Label lblScoreHome = new Label
                {
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoM"
                };

                lblScoreHome.SetBinding(Label.TextProperty, "scoreHome");
                lblScoreHome.TextColor = Color.Black;
                grid.Children.Add(lblScoreHome);
                Grid.SetRow(lblScoreHome, 0);
                Grid.SetColumn(lblScoreHome, 2);
                // Home score aligns toward the dash and away score away from it, so the scores
                // read as "2 - 1" centred on the 0.02 column.
                lblScoreHome.HorizontalOptions = LayoutOptions.EndAndExpand;

                // Placement comes from the explicit row and column set here, so adding the dash
                // after the home score changes only drawing order, not position.
                grid.Children.Add(dash);
                Grid.SetRow(dash, 0);
                Grid.SetColumn(dash, 3);
                dash.HorizontalOptions = LayoutOptions.CenterAndExpand;

                Label lblScoreAway = new Label
                {
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.WordWrap,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoM"
                };
                lblScoreAway.SetBinding(Label.TextProperty, "scoreAway");

                lblScoreAway.TextColor = Color.Black;
                grid.Children.Add(lblScoreAway);
                Grid.SetRow(lblScoreAway, 0);
                Grid.SetColumn(lblScoreAway, 4);
                lblScoreAway.HorizontalOptions = LayoutOptions.StartAndExpand;

                Label lblAway = new Label
                {
                    FontSize = 12,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = "FontRobotoM"
                };
                lblAway.SetBinding(Label.TextProperty, "awayName");

                lblAway.TextColor = Color.Black;
                grid.Children.Add(lblAway);
                Grid.SetRow(lblAway, 0);
                Grid.SetColumn(lblAway, 5);
                lblAway.HorizontalOptions = LayoutOptions.Start;

                // Groups the half-time text and the badge side by side in the last column, aligned
                // to the row's right edge.
                StackLayout badgeLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                Grid.SetColumn(badgeLayout, 6);
                Grid.SetRow(badgeLayout, 0);

                Label lblHalfTime = new Label
                {
                    FontSize = 10,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRoboto",
                };

                lblHalfTime.TextColor = new Color(0, 0, 0, 1);
                // Only halftimeHome is bound here; whatever that property holds is shown as is.
                lblHalfTime.SetBinding(Label.TextProperty, "halftimeHome");

                badgeLayout.Children.Add(lblHalfTime);

                Label lblBadge = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 10,
                    FontFamily = "FontRobotoR"
                };

                // Text, background colour and visibility all come from the item, so rows without a
                // result can hide the badge entirely.
                lblBadge.SetBinding(Label.TextProperty, "matchResult");
                lblBadge.SetBinding(Label.BackgroundColorProperty, "matchResultColor");
                lblBadge.SetBinding(Label.IsVisibleProperty, "matchResultVisible");
                lblBadge.TextColor = Color.White;
                // A fixed 20-unit width keeps badges the same size and aligned across rows
                // regardless of their one- or two-character text.
                lblBadge.WidthRequest = 20;
                lblBadge.VerticalTextAlignment = TextAlignment.Center;
                lblBadge.HorizontalTextAlignment = TextAlignment.Center;
                lblBadge.HorizontalOptions = LayoutOptions.End;

                badgeLayout.Children.Add(lblBadge);
                grid.Children.Add(badgeLayout);


                stackLayout.Children.Add(grid);

                // The StackLayout becomes the cell's content; the grid was added to it only after
                // all labels and the badge group were placed.
                return new ViewCell { View = stackLayout };
            });
        }
    }
}
