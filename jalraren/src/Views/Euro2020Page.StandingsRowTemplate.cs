/*
 * Builds, entirely in code, the visual tree for one row of a standings list: a vertical
 * StackLayout holding an eleven-column Grid of data-bound cells, followed by a one-unit separator
 * line. None of the bindings sets a Source, so every cell resolves against whatever BindingContext
 * the row receives, and the same tree works for any item. A single-tap recognizer on the outer
 * layout sends taps to this page's TapGestureRecognizer_Tapped handler. The method takes no
 * arguments and returns object, which fits the Func<object> that a Xamarin.Forms DataTemplate
 * accepts.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class Euro2020Page : LeaguesPage
    {
        /// <summary>
        /// Each call creates a completely new set of views, so no label, grid or recognizer is
        /// shared between rows.
        /// </summary>
        private object LoadDataTemplate()
        {
            // Tapped is subscribed on this per-row recognizer, so the handler receives the tapped
            // layout as its sender.
            var rowTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            rowTap.Tapped += TapGestureRecognizer_Tapped;

            // The 5-unit top padding is the only vertical gap between consecutive rows.
            var rowLayout = new StackLayout
            {
                Padding = new Thickness(0, 5, 0, 0)
            };

            // The recognizer is attached to the outer layout rather than to a single cell, so it
            // covers the row as a whole.
            rowLayout.GestureRecognizers.Add(rowTap);

            // One star row makes the cells fill the row's height, and the order in which columns
            // are added fixes the column indexes used later in Children.Add.
            var grid = new Grid();
            {
                var temp = new RowDefinition();
                {
                    // A bare "*" means one star unit, which here takes all of the height the grid
                    // is given.
                    temp.Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*");
                }
                grid.RowDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    // Column widths are proportional star values whose total is 0.71: eight
                    // columns of 0.04, two of 0.05 and one of 0.29. On a 360-unit-wide row, the
                    // team column (0.29) gets about 147 units and each 0.04 column gets about 20.
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.05*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    // Column 2 holds the team name and gets by far the largest share, about 41% of
                    // the row width.
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.29*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    // Column 9, for the Averaged value, is slightly wider than the other numeric
                    // columns, at 0.05.
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.05*");
                }
                grid.ColumnDefinitions.Add(temp);
            }
            {
                var temp = new ColumnDefinition();
                {
                    temp.Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.04*");
                }
                grid.ColumnDefinitions.Add(temp);
            }

            // Fill-and-expand options let the position label cover its whole cell, so the bound
            // background color paints the full cell and not just the area behind the text.
            var positionLabel = new Label
            {
                FontFamily = "FontRobotoM",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold
            };

            positionLabel.SetBinding(Label.TextProperty, new Binding { Path = "ListNum" });
            // The style is looked up by key in the resources and reapplied whenever that resource
            // changes. Values set directly in the initializer above take precedence over any
            // setters in the style.
            positionLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            // Both the background and the text color come from the item, so each row can color its
            // position cell differently.
            positionLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding { Path = "OutComeColor" });
            positionLabel.SetBinding(Label.TextColorProperty, new Binding { Path = "TextColor" });
            // Children.Add(view, left, top) places the view at column 0, row 0.
            grid.Children.Add(positionLabel, 0, 0);

            // HeightRequest fixes the flag's height at 20, and its width is limited by column 1.
            var imgTeamFlag = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 20,
                StyleId = "imgTeamFlag"
            };

            imgTeamFlag.SetBinding(Image.SourceProperty, new Binding { Path = "Flag" });
            grid.Children.Add(imgTeamFlag, 1, 0);

            // Tail truncation shortens a long team name with an ellipsis, so it neither wraps to a
            // second line nor widens column 2.
            var lblteamname = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = 11
            };

            // Binding paths are matched against property names at run time. If a property is
            // renamed without updating its path string, that cell stays empty and the compiler
            // reports nothing.
            lblteamname.SetBinding(Label.TextProperty, new Binding { Path = "Team" });
            lblteamname.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblteamname, 2, 0);
            // Columns 3 through 9 use identical centered, non-wrapping labels. They differ only in
            // the bound path and the column index.
            var lblMatch = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to the item's Ended property.
            lblMatch.SetBinding(Label.TextProperty, new Binding { Path = "Ended" });
            lblMatch.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblMatch, 3, 0);
            var lblWon = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to Winned and shown in column 4.
            lblWon.SetBinding(Label.TextProperty, new Binding { Path = "Winned" });
            lblWon.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblWon, 4, 0);
            var lblDraw = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to Drawed and shown in column 5.
            lblDraw.SetBinding(Label.TextProperty, new Binding { Path = "Drawed" });
            lblDraw.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblDraw, 5, 0);
            var lblLost = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to Lossed and shown in column 6.
            lblLost.SetBinding(Label.TextProperty, new Binding { Path = "Lossed" });
            lblLost.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblLost, 6, 0);
            var lblGoaled = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The path spelling "Golaed" must match the item's property name exactly for column 7
            // to show a value.
            lblGoaled.SetBinding(Label.TextProperty, new Binding { Path = "Golaed" });
            lblGoaled.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblGoaled, 7, 0);
            var lblEated = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to Eated and shown in column 8.
            lblEated.SetBinding(Label.TextProperty, new Binding { Path = "Eated" });
            lblEated.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblEated, 8, 0);
            var lblAveraged = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11
            };

            // The text is bound to Averaged and shown in the slightly wider column 9.
            lblAveraged.SetBinding(Label.TextProperty, new Binding { Path = "Averaged" });
            lblAveraged.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            grid.Children.Add(lblAveraged, 9, 0);
            // Points is the only numeric column drawn in red and bold. These local values override
            // whatever the dynamic style sets for color and weight.
            var lblPoints = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = Color.Red,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold
            };

            lblPoints.SetBinding(Label.TextProperty, new Binding { Path = "Points" });
            lblPoints.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            // Column 10 is the last of the eleven columns, so every column defined above now holds
            // exactly one view.
            grid.Children.Add(lblPoints, 10, 0);
            // The grid is added before the separator, so the vertical StackLayout draws the line
            // beneath the cells.
            rowLayout.Children.Add(grid);
            // Color components are doubles between 0 and 1. With a HeightRequest of 1 and
            // horizontal fill, the BoxView becomes a thin rule across the row.
            var separator = new BoxView
            {
                BackgroundColor = new Color(0.49803921580314636, 0.5607843399047852, 0.6509804129600525, 1),
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            rowLayout.Children.Add(separator);

            // The caller receives the outer StackLayout as the row's root view.
            return rowLayout;
        }
    }
}
