using jalraren.Resources;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Net.Http;

namespace jalraren.Views
{
    public partial class BasketballTeamDetails : ContentPage
    {

            /// <summary>
            /// Builds the row template for the roster list; each row binds to one player object by
            /// property name, so the names "gender", "name", "country_code", "date_of_birth",
            /// "height" and "weight" must match that object or the cells stay blank.
            /// </summary>
            private DataTemplate LoadDataTemplate()
            {
                // The factory runs once per realised cell, so every row gets its own StackLayout,
                // Grid and labels and no view is shared between rows.
                return new DataTemplate(() =>
                {
                    var sl = new StackLayout()
                    {
                        HeightRequest = 40
                    };
                    // The binding puts "gender" straight into BackgroundColor, so the bound value
                    // has to be a Color or convert to one; a plain string will not colour the row.
                    sl.SetBinding(VisualElement.BackgroundColorProperty, "gender");

                    // Star widths are relative shares of the row: 0.30, 0.20, 0.20, 0.15 and 0.15
                    // add up to 1.0, so on a 400-unit row the name gets 120 and height and weight
                    // get 60 each.
                    var grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.30*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.20*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.20*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.15*") },
                            new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("0.15*") },
                        }
                    };

                    // Tail truncation keeps long names on one line, so the fixed 40-unit row
                    // height is not exceeded.
                    var lblResult = new Label() { StyleId = "lblResult", HorizontalOptions = LayoutOptions.StartAndExpand, Padding = new Thickness(5, 5, 5, 5), LineBreakMode = LineBreakMode.TailTruncation, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    Grid.SetColumn(lblResult, 0);
                    lblResult.SetBinding(Label.TextProperty, "name");
                    grid.Children.Add(lblResult);

                    var lblCountry = new Label { LineBreakMode = LineBreakMode.WordWrap, HorizontalOptions = LayoutOptions.CenterAndExpand, Padding = new Thickness(0, 5, 5, 0), FontAttributes = FontAttributes.Bold, FontSize = 13, FontFamily = "FontRobotoM", TextColor = Color.Black };
                    Grid.SetColumn(lblCountry, 1);
                    lblCountry.SetBinding(Label.TextProperty, "country_code");
                    grid.Children.Add(lblCountry);

                    // Unlike the other columns, this one uses SRLabel, but it still binds through
                    // Label.TextProperty.
                    var lblBirth = new SRLabel() { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(5, 5, 5, 5), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    Grid.SetColumn(lblBirth, 2);
                    lblBirth.SetBinding(Label.TextProperty, "date_of_birth");
                    grid.Children.Add(lblBirth);

                    var lblHeight = new Label { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(0, 5, 5, 0), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 13, FontFamily = "FontRobotoM", TextColor = Color.Black };
                    Grid.SetColumn(lblHeight, 3);
                    lblHeight.SetBinding(Label.TextProperty, "height");
                    grid.Children.Add(lblHeight);

                    var lblWeight = new Label { LineBreakMode = LineBreakMode.WordWrap, Padding = new Thickness(5, 5, 5, 5), HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold, FontSize = 14, FontFamily = "FontRobotoR", TextColor = new Color(0, 0, 0, 1) };
                    Grid.SetColumn(lblWeight, 4);
                    lblWeight.SetBinding(Label.TextProperty, "weight");
                    grid.Children.Add(lblWeight);

                    sl.Children.Add(grid);

                    var cell = new ViewCell
                    {
                        View = sl
                    };

                    return cell;
                });
            }
    }
}
