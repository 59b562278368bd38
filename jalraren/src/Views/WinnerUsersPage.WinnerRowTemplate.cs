/*
 * Builds the cell for one row of the winners list: a dark rounded frame around a two-column grid,
 * with the bound UserName on the left and the bound WinCount in a green rounded badge on the
 * right. Both bindings resolve against each row's binding context, so row items need UserName and
 * WinCount properties. A tap anywhere on the row goes to the page's TapGestureRecognizer_Tapped
 * handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Net.Http;
using jalraren.Models;
namespace jalraren.Views
{
    public partial class WinnerUsersPage : ContentPage
    {
        /// <summary>
        /// Builds new controls and a new gesture recognizer on every call, so no two rows share a
        /// view.
        /// </summary>
        private ViewCell CreateWinnerCell()
        {
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += TapGestureRecognizer_Tapped;

            var userNameLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Fill,
                FontFamily = "FontRobotoB",
                Padding = new Thickness(20, 5, 5, 5),
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            Grid.SetRow(userNameLabel, 0);
            Grid.SetColumn(userNameLabel, 0);
            userNameLabel.SetBinding(Label.TextProperty, "UserName");
            // Properties set directly above take precedence over this style's setters; the style
            // only fills what they leave unset.
            userNameLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

            var winCountLabel = new Label
            {
                FontFamily = "FontRobotoB",
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White
            };
            Grid.SetColumn(winCountLabel, 1);
            winCountLabel.SetBinding(Label.TextProperty, "WinCount");
            winCountLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");

            // The -1 margin matches the outer frame's padding of 1, so the badge extends by that
            // amount toward the outer frame's edge.
            var winCountFrame = new Frame
            {
                CornerRadius = 10,
                Margin = new Thickness(-1),
                BackgroundColor = Color.FromHex("#039200"),
                Padding = new Thickness(1),
                HasShadow = false,
                Content = winCountLabel
            };
            Grid.SetColumn(winCountFrame, 1);

            var grid = new Grid();
            // Star widths split the row 3:1; in a 400-unit-wide grid the name gets 300 units and
            // the badge 100.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.Children.Add(userNameLabel);
            grid.Children.Add(winCountFrame);

            var itemFrame = new Frame
            {
                Padding = new Thickness(1),
                CornerRadius = 10,
                HeightRequest = 50,
                BackgroundColor = Color.FromHex("#2E2E2E"),
                Margin = new Thickness(10, 2),
                HasShadow = false,
                Content = grid
            };
            // The recognizer is on the outer frame, so taps on the name or the badge also reach
            // the handler.
            itemFrame.GestureRecognizers.Add(tapGesture);

            return new ViewCell { View = itemFrame };
        }
    }
}
