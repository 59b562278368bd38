/*
 * Builds one row of an event list as a Xamarin.Forms ViewCell. The row is a five-column grid with
 * the home side on the left and the away side on the right, and both sides align their text toward
 * a shared centre column. That centre column stacks a divider line, a ring image and a minute
 * label in the same cell, and bound visibility flags decide which of them shows. Every binding
 * path resolves against the cell's BindingContext, so the row item must expose those property
 * names.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class EventDetailPage : ContentPage
    {
        private sealed partial class EventRowTemplate
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid();
                // Star widths are proportional and sum to 0.9, not 1. On a 360-unit row each 0.35
                // side column gets about 140 units, each 0.05 icon column about 20, and the 0.10
                // centre column about 40.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });

                // EndAndExpand pushes the home text toward the centre of the row, mirroring the
                // away label's StartAndExpand.
                var homeNewsLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Padding = new Thickness(5, 5, 5, 5),
                    FontSize = 12,
                    TextColor = new Color(0, 0, 0, 1)
                };
                homeNewsLabel.SetBinding(Label.TextProperty, "homeNewsText");
                // Every label binds its font family to the same evFont path, so one item value
                // sets the font for the whole row.
                homeNewsLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                Grid.SetColumn(homeNewsLabel, 0);
                grid.Children.Add(homeNewsLabel);

                var homeStateImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    MinimumHeightRequest = 15,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                // Home and away state images take their sources only from bindings; with no bound
                // value they have no source.
                homeStateImage.SetBinding(Image.SourceProperty, "homestateIcon");
                Grid.SetColumn(homeStateImage, 1);
                grid.Children.Add(homeStateImage);

                // The 1-unit-wide divider is the first child placed in column 2. Children added
                // later to the same column are drawn over it.
                var divider = new BoxView
                {
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 1,
                    Color = Color.Black
                };
                Grid.SetColumn(divider, 2);
                grid.Children.Add(divider);

                // The white background lets the ring image hide the divider behind it when shown.
                // Its file source is fixed, so only its visibility depends on the item.
                var matchRingImage = new Image
                {
                    BackgroundColor = new Color(1, 1, 1, 1),
                    VerticalOptions = LayoutOptions.Center,
                    Source = ImageSource.FromFile("matchring.png"),
                    Margin = new Thickness(0, 0, 0, 0),
                    MinimumHeightRequest = 15,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                // The ring image and the minute label share column 2, so imgVisibility and
                // lblVisibilty together choose what the centre shows.
                matchRingImage.SetBinding(VisualElement.IsVisibleProperty, "imgVisibility");
                Grid.SetColumn(matchRingImage, 2);
                grid.Children.Add(matchRingImage);

                // Added last to column 2, the minute label is drawn on top of both the divider and
                // the ring whenever it is visible.
                var minuteLabel = new Label
                {
                    BackgroundColor = new Color(1, 1, 1, 1),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Padding = new Thickness(5, 5, 5, 5),
                    FontSize = 14,
                    TextColor = new Color(0, 0, 0, 1)
                };
                minuteLabel.SetBinding(VisualElement.IsVisibleProperty, "lblVisibilty");
                minuteLabel.SetBinding(Label.TextProperty, "matchMinute");
                minuteLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                Grid.SetColumn(minuteLabel, 2);
                grid.Children.Add(minuteLabel);

                var awayStateImage = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    MinimumHeightRequest = 15,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                awayStateImage.SetBinding(Image.SourceProperty, "awaystateIcon");
                Grid.SetColumn(awayStateImage, 3);
                grid.Children.Add(awayStateImage);

                var awayNewsLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Padding = new Thickness(5, 5, 5, 5),
                    FontSize = 12,
                    TextColor = new Color(0, 0, 0, 1)
                };
                awayNewsLabel.SetBinding(Label.TextProperty, "awayNewsText");
                awayNewsLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                Grid.SetColumn(awayNewsLabel, 4);
                grid.Children.Add(awayNewsLabel);

                // Wrapping the grid in a StackLayout gives the ViewCell a single root view.
                var stack = new StackLayout();
                stack.Children.Add(grid);

                var cell = new ViewCell();
                cell.View = stack;
                // The cell is returned as object, so a caller must cast it to use it as a Cell.
                return cell;
            }
        }
    }
}
