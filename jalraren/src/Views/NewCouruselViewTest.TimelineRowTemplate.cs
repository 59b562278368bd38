/*
 * Builds the row template for a timeline list. Each row has home text and icon on the left, a
 * narrow centre column that stacks a divider, a ring image and a minute label, and away icon and
 * text on the right. Every control reads its value by property name from the row's bound item, so
 * the item must expose those names. Tapping anywhere on a row calls lstTimelineTap_Tapped on this
 * page.
 */
using jalraren.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class NewCouruselViewTest : ContentPage
    {
        object LoadDataTemplate()
        {
            // The factory runs each time the list needs a new cell, so every cell gets its own
            // controls and its own tap recognizer instead of sharing them.
            return new DataTemplate(() =>
            {
                // Created here but configured and attached only after the grid is built, further
                // down.
                var tapGestureRecognizer = new TapGestureRecognizer();

                var homeLabel = new Label
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = new Color(0, 0, 0, 1)
                };
                // The string paths resolve against the cell's BindingContext, which is the list
                // item.
                homeLabel.SetBinding(Label.TextProperty, "homeNewsText");
                homeLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                // Column 0 is the left 0.35-star column, and HorizontalOptions EndAndExpand pushes
                // the home text toward the centre.
                Grid.SetColumn(homeLabel, 0);

                var homeIcon = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    HeightRequest = 15,
                    WidthRequest = 15,
                    HorizontalOptions = LayoutOptions.Center,
                };
                homeIcon.SetBinding(Image.SourceProperty, "homestateIcon");
                Grid.SetColumn(homeIcon, 1);

                // With no height request and End alignment, the 1-unit-wide line sits at the
                // bottom of the centre column.
                var divider = new BoxView
                {
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 1,
                    Color = Color.Black
                };
                // The divider, ring image and minute label all share column 2. A Grid draws its
                // children in the order they are added, so the later two sit above the divider.
                Grid.SetColumn(divider, 2);

                var ringImage = new Image
                {
                    BackgroundColor = new Color(1, 1, 1, 1),
                    VerticalOptions = LayoutOptions.Center,
                    Source = "matchring.png",
                    Margin = new Thickness(0, 0, 0, 0),
                    MinimumHeightRequest = 15,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                };
                // The ring is shown or hidden per item. Its white background covers the divider
                // wherever the two overlap.
                ringImage.SetBinding(VisualElement.IsVisibleProperty, "imgVisibility");
                Grid.SetColumn(ringImage, 2);

                var minuteLabel = new Label
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    BackgroundColor = new Color(1, 1, 1, 1),
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = new Color(0, 0, 0, 1)
                };
                // The minute label has its own visibility flag, separate from the ring's flag, so
                // each item picks which centre content appears.
                minuteLabel.SetBinding(VisualElement.IsVisibleProperty, "lblVisibilty");
                minuteLabel.SetBinding(Label.TextProperty, "matchMinute");
                minuteLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                Grid.SetColumn(minuteLabel, 2);

                var awayIcon = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                    HeightRequest = 15,
                    WidthRequest = 15,
                    HorizontalOptions = LayoutOptions.Center,
                };
                awayIcon.SetBinding(Image.SourceProperty, "awaystateIcon");
                Grid.SetColumn(awayIcon, 3);

                var awayLabel = new Label
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = new Color(0, 0, 0, 1)
                };
                awayLabel.SetBinding(Label.TextProperty, "awayNewsText");
                awayLabel.SetBinding(Label.FontFamilyProperty, "evFont");
                Grid.SetColumn(awayLabel, 4);

                // The star widths add up to 0.90, so each column gets its share of that total. On
                // a 360-wide row they come out as 140, 20, 40, 20 and 140.
                var root = new Grid
                {
                    Children =
                            {
                                homeLabel,
                                homeIcon,
                                divider,
                                ringImage,
                                minuteLabel,
                                awayIcon,
                                awayLabel,
                            },
                    ColumnDefinitions =
                            {
                                 new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                                 new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                                  new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) },
                                 new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                                 new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) }
                            },
                    RowDefinitions =
                            {
                                 new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) },
                            }
                };

                tapGestureRecognizer.NumberOfTapsRequired = 1;
                // The handler is attached to each new recognizer, and the sender is the
                // StackLayout below. That layout inherits the item as its BindingContext.
                tapGestureRecognizer.Tapped += lstTimelineTap_Tapped;


                // Wrapping the grid in a StackLayout lets one recognizer cover the whole row.
                var stackLayout = new StackLayout
                {
                    Children =
                    {
                        root
                    },
                    GestureRecognizers = { tapGestureRecognizer }
                };

                // A ViewCell is the cell type a ListView template must return when it shows a
                // custom view.
                var viewCell = new ViewCell
                {
                    View = stackLayout,
                };
                return viewCell;
            });
        }
    }
}
