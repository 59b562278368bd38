/*
 * Builds, in code, the two cell layouts for a list of substitute players: a fixed 40-unit header
 * showing the localized substitutes title over a background image, and a row for each player. Each
 * call creates fresh views, so no state is shared between cells. Player rows get their name,
 * position and background color by binding to the item set as their BindingContext. Taps on a row
 * go to the page's lstTeamTab2_Tapped handler.
 */
using jalraren.Models;
using jalraren.Resources;
using Rg.Plugins.Popup.Extensions;
using xf = Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace jalraren.Views
{
    public partial class CouruselViewTest : ContentPage
    {
        private ViewCell CreateSubstitutesHeaderCell()
        {
            var backgroundImage = new Image
            {
                Source = "leaguesbg.png",
                Margin = new Thickness(0, 0, 0, 0),
                Aspect = Aspect.AspectFill,
                MinimumHeightRequest = 40,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The root grid declares no rows or columns, so the image and the title layout share
            // its single cell, and the title is drawn over the image.
            Grid.SetRow(backgroundImage, 0);
            Grid.SetColumn(backgroundImage, 0);

            var titleLabel = new Label
            {
                FontFamily = "FontRobotoB",
                Margin = new Thickness(2, 12, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 14,
                TextColor = Color.White,
                Text = AppResources.YEDEKLER
            };

            var titleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The 40-unit row matches the ViewCell height of 40, which vertically fills the
            // header.
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            titleGrid.Children.Add(titleLabel);

            var titleLayout = new StackLayout();
            Grid.SetRow(titleLayout, 0);
            titleLayout.Children.Add(titleGrid);

            var rootGrid = new Grid();
            rootGrid.Children.Add(backgroundImage);
            // Children added later render on top, so the title must be added after the background
            // image to stay visible.
            rootGrid.Children.Add(titleLayout);

            return new ViewCell
            {
                Height = 40,
                View = rootGrid
            };
        }

        private ViewCell CreatePlayerCell()
        {
            var itemLayout = new StackLayout
            {
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(itemLayout, 1);
            // Each row's background comes from the bound item, so coloring differs per player
            // without separate templates.
            itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");

            var lstTeamTab2 = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            // A new recognizer is created per cell, but all of them share one handler; the tapped
            // StackLayout arrives as the sender.
            lstTeamTab2.Tapped += lstTeamTab2_Tapped;
            itemLayout.GestureRecognizers.Add(lstTeamTab2);

            var itemGrid = new Grid();
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            // Star widths split the row proportionally; on a 300-unit row the columns are 150, 30
            // and 120. The middle column holds nothing and acts as a gap.
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) });

            // Tail truncation keeps a long name on one line inside the 30-unit row instead of
            // wrapping.
            var lblResult = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = new Color(0, 0, 0, 1)
            };
            Grid.SetColumn(lblResult, 0);
            lblResult.SetBinding(Label.TextProperty, "playerName");
            itemGrid.Children.Add(lblResult);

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
            positionLabel.SetBinding(Label.TextProperty, "position");
            itemGrid.Children.Add(positionLabel);

            itemLayout.Children.Add(itemGrid);

            return new ViewCell
            {
                View = itemLayout
            };
        }
    }
}
