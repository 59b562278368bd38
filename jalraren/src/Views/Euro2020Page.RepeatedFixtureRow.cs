/*
 * Builds, in code, the cell for one row of a fixture list: seven labels in a one-row, seven-column
 * grid, wrapped in a tappable stack and returned inside a ViewCell. Every visible value except the
 * fixed dash comes from string-path bindings resolved against the cell's BindingContext. The bound
 * item must therefore expose Time, HomeName, HomeFTScore, AwayFTScore, AwayName,
 * HomeHalfTimeScore, EventColor and Itembgcolor. Each call creates a new set of controls, so no
 * two cells share views.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Euro2020Page : ContentPage
    {
        /// <summary>
        /// Returns object rather than ViewCell, which fits the Func&lt;object&gt; factory that a
        /// Xamarin.Forms DataTemplate accepts. Fresh controls must be built on every call because a
        /// view can belong to only one parent.
        /// </summary>
        private object LoadDataTemplate()
        {
            var tapGesture = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };
            // The recognizer is attached to the outer stack below, so a single tap anywhere on the
            // row raises this handler, not only a tap on one label.
            tapGesture.Tapped += TapGestureRecognizer_Tapped_7;

            var lblResult = new Label
            {
                LineBreakMode=LineBreakMode.WordWrap,
                FontFamily="FontRoboto",
                Padding = new Thickness(5,5,5,5),
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions= LayoutOptions.StartAndExpand,
                VerticalOptions= LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = new Color(0, 0, 0, 1),
                StyleId="lblResult",
            };
            // Binding paths are plain strings checked only at runtime. A renamed or missing
            // property on the item leaves the label empty instead of throwing.
            lblResult.SetBinding(Label.TextProperty, "Time");

            // End alignment with a 10-unit right margin keeps the home name next to its score.
            // TailTruncation holds long names to one line inside the fixed 40-unit row.
            var lblHomeName = new Label
            {
                LineBreakMode=LineBreakMode.TailTruncation,
                FontFamily="FontRobotoM",
                Padding = new Thickness(5,5,5,5),
                FontSize = 13,
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions= LayoutOptions.End,
                VerticalOptions= LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
            };
            lblHomeName.SetBinding(Label.TextProperty, "HomeName");

            var lblHomeScore = new Label
            {
                LineBreakMode=LineBreakMode.WordWrap,
                FontFamily="FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions= LayoutOptions.EndAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold,
            };
            lblHomeScore.SetBinding(Label.TextProperty, "HomeFTScore");
            // Both scores bind their colour to the same EventColor property, so the home and away
            // scores always share one colour, while the dash between them stays black.
            lblHomeScore.SetBinding(Label.TextColorProperty, "EventColor");

            var lblSeparator = new Label
            {
                LineBreakMode=LineBreakMode.WordWrap,
                FontFamily="FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions= LayoutOptions.Center,
                VerticalOptions= LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = "-",
                TextColor = Color.Black,
            };

            var lblAwayScore = new Label
            {
                LineBreakMode=LineBreakMode.WordWrap,
                FontFamily="FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions= LayoutOptions.EndAndExpand,
                VerticalOptions= LayoutOptions.Center,
            };
            lblAwayScore.SetBinding(Label.TextProperty, "AwayFTScore");
            lblAwayScore.SetBinding(Label.TextColorProperty, "EventColor");

            // Mirrors the home name: Start alignment and a 10-unit left margin pull the away name
            // toward its score.
            var lblAwayName = new Label
            {
                FontFamily="FontRobotoM",
                Padding = new Thickness(5,5,5,5),
                FontSize = 13,
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions= LayoutOptions.Start,
                VerticalOptions= LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode=LineBreakMode.TailTruncation,
                TextColor = Color.Black,
            };
            lblAwayName.SetBinding(Label.TextProperty, "AwayName");

            var lblHalfTime = new Label
            {
                LineBreakMode=LineBreakMode.WordWrap,
                FontFamily="FontRoboto",
                Padding = new Thickness(5,5,5,5),
                FontSize = 10,
                HorizontalOptions= LayoutOptions.End,
                VerticalOptions= LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = new Color(0, 0, 0, 1),
                StyleId="lblHalfTime",
            };
            lblHalfTime.SetBinding(Label.TextProperty, "HomeHalfTimeScore");

            // Grid children below are added as (view, column, row), so every label sits in row 0
            // and the columns run left to right from the time label through the half-time label.
            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                GestureRecognizers =
                    {
                        tapGesture
                    },
                Children =
                    {
                        new Grid
                        {
                            // The single row has a fixed height of 40 units. Star widths are
                            // relative weights summing to 1.35, so each name column gets
                            // 0.35/1.35, about 26% of the width, and each score column gets
                            // 0.05/1.35, about 3.7%.
                            RowDefinitions = { new RowDefinition { Height = new GridLength(40) } },
                            ColumnDefinitions = {
                                    new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                                    new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) },
                            },
                            Children =
                            {
                                { lblResult, 0, 0 },
                                { lblHomeName, 1, 0 },
                                { lblHomeScore, 2, 0 },
                                { lblSeparator, 3, 0 },
                                { lblAwayScore, 4, 0 },
                                { lblAwayName, 5, 0 },
                                { lblHalfTime, 6, 0 },
                            }

                        }
                    },

            };
            // The row background comes from the item's Itembgcolor, so each fixture can carry its
            // own shade. Binding it on the stack makes it cover the whole cell.
            stack.SetBinding(VisualElement.BackgroundColorProperty, "Itembgcolor");

            // The stack becomes the cell's View, and the cell's BindingContext flows down to the
            // stack and its labels to resolve every binding above.
            return new ViewCell
            {
                View = stack,
            };
        }
    }
}
