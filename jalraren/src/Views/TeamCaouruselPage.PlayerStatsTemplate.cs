/*
 * Builds the row template for the player statistics list: each row is a ViewCell holding a 40-unit
 * StackLayout whose background and six labels are bound to properties of the row's item. The
 * factory lambda runs once per created cell, so each row gets its own views and its own tap
 * recognizer wired to the page's TapGestureRecognizer_Tapped handler. CreateStatLabel holds the
 * shared bold black label setup and places each label in its grid column.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using Xam.Plugin.TabView;
using Rg.Plugins.Popup.Services;
using System.Web;
using Microsoft.AspNet.SignalR.Client;
using Xamarin.Essentials;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.UI.Views;

namespace jalraren.Views
{
    public partial class TeamCaouruselPage : ContentPage
    {
        private DataTemplate CreatePlayerStatsTemplate()
        {
            return new DataTemplate(() =>
            {
                var row = new StackLayout
                {
                    HeightRequest = 40
                };
                // The path has no explicit source, so it resolves against the list item that
                // becomes the cell's BindingContext.
                row.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The sender passed to the handler is this row, whose BindingContext is the tapped
                // item.
                tapGesture.Tapped += TapGestureRecognizer_Tapped;
                row.GestureRecognizers.Add(tapGesture);

                var grid = new Grid();
                // Star widths are relative to their sum of 0.80, so the name column gets 0.30/0.80
                // = 37.5% of the width and each stat column 0.10/0.80 = 12.5%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });

                var lblResult = CreateStatLabel(0, LineBreakMode.TailTruncation, "FontRobotoR", new Thickness(5, 5, 5, 5), LayoutOptions.StartAndExpand, 14, "playerName");
                // Gives the name label an identifier separate from the other five labels.
                lblResult.StyleId = "lblResult";
                grid.Children.Add(lblResult);

                // Columns 1, 3 and 5 use FontRobotoM at 13 with padding (0,5,5,0), while columns 2
                // and 4 use FontRobotoR at 14 with 5 on every side.
                grid.Children.Add(CreateStatLabel(1, LineBreakMode.WordWrap, "FontRobotoM", new Thickness(0, 5, 5, 0), LayoutOptions.CenterAndExpand, 13, "playermatchplayed"));
                grid.Children.Add(CreateStatLabel(2, LineBreakMode.WordWrap, "FontRobotoR", new Thickness(5, 5, 5, 5), LayoutOptions.CenterAndExpand, 14, "playerassist"));
                grid.Children.Add(CreateStatLabel(3, LineBreakMode.WordWrap, "FontRobotoM", new Thickness(0, 5, 5, 0), LayoutOptions.CenterAndExpand, 13, "playergoal"));
                grid.Children.Add(CreateStatLabel(4, LineBreakMode.WordWrap, "FontRobotoR", new Thickness(5, 5, 5, 5), LayoutOptions.CenterAndExpand, 14, "playeryellow"));
                grid.Children.Add(CreateStatLabel(5, LineBreakMode.WordWrap, "FontRobotoM", new Thickness(0, 5, 5, 0), LayoutOptions.CenterAndExpand, 13, "playerredcard"));

                row.Children.Add(grid);

                return new ViewCell
                {
                    View = row
                };
            });
        }

        private static Label CreateStatLabel(int column, LineBreakMode lineBreakMode, string fontFamily, Thickness padding, LayoutOptions horizontalOptions, double fontSize, string bindingPath)
        {
            var label = new Label
            {
                LineBreakMode = lineBreakMode,
                FontFamily = fontFamily,
                Padding = padding,
                HorizontalOptions = horizontalOptions,
                FontSize = fontSize,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            // The column is an attached property; the row stays at the default 0, so all six
            // labels share one grid row.
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, bindingPath);
            return label;
        }
	}
}
