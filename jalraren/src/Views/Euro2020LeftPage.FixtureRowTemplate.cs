/*
 * Builds the row template for a list of matches, one ViewCell per item. Each row is a tappable
 * StackLayout whose background is bound to the item, wrapping a one-row, seven-column grid of
 * labels. Every label except the fixed dash binds to a property of the row's binding context:
 * time, home name, home score, away score, away name and half-time text. The template holds no
 * data itself, and all rows share the page's TapGestureRecognizer_Tapped_7 handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class Euro2020LeftPage : LeaguesPage
    {
        /// <summary>
        /// Passing the method group, not a finished cell, makes the DataTemplate call
        /// CreateMatchCell again for each row it creates, so rows never share view instances.
        /// </summary>
        private DataTemplate CreateMatchItemTemplate()
        {
            return new DataTemplate(CreateMatchCell);
        }

        /// <summary>
        /// Returns object because that is the factory signature DataTemplate expects. Each call
        /// builds a complete, independent view tree.
        /// </summary>
        private object CreateMatchCell()
        {
            var container = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // A Binding with no source resolves against the cell's BindingContext, which the list
            // sets to the row's item. The property name is used exactly as spelled, Itembgcolor.
            container.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Itembgcolor"));

            // A new recognizer is created per row, but every one subscribes the same handler, so
            // that single method serves taps on all rows.
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Tapped += TapGestureRecognizer_Tapped_7;
            container.GestureRecognizers.Add(tap);

            var grid = new Grid();
            // The row height is fixed at 40 units. Long text must wrap or truncate inside that
            // height rather than grow the row.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            // The star weights total 1.35, and each column gets its share of that total. For
            // example, each name column gets 0.35/1.35, about 26% of the width, and each score
            // column 0.05/1.35, about 3.7%. Columns 0 to 6 are used below in this definition
            // order.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.05, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });

            var lblResult = new Label
            {
                StyleId = "lblResult",
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            Grid.SetRow(lblResult, 0);
            Grid.SetColumn(lblResult, 0);
            // The first column shows the item's Time value in a smaller bold font.
            lblResult.SetBinding(Label.TextProperty, new Binding("Time"));
            grid.Children.Add(lblResult);

            // The home name is end-aligned with a 10-unit right margin, so it sits toward the
            // score column. Tail truncation shortens long names instead of wrapping them.
            var homeName = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5, 5, 5, 5),
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            Grid.SetRow(homeName, 0);
            Grid.SetColumn(homeName, 1);
            homeName.SetBinding(Label.TextProperty, new Binding("HomeName"));
            grid.Children.Add(homeName);

            var homeScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(homeScore, 0);
            Grid.SetColumn(homeScore, 2);
            homeScore.SetBinding(Label.TextProperty, new Binding("HomeFTScore"));
            // Both score labels bind their colour to EventColor, so the two scores change colour
            // together. The dash between them stays black.
            homeScore.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
            grid.Children.Add(homeScore);

            var separator = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Text = "-",
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            Grid.SetRow(separator, 0);
            Grid.SetColumn(separator, 3);
            // The dash has constant text and no binding, so it looks the same on every row.
            grid.Children.Add(separator);

            var awayScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(awayScore, 0);
            Grid.SetColumn(awayScore, 4);
            awayScore.SetBinding(Label.TextProperty, new Binding("AwayFTScore"));
            awayScore.SetBinding(Label.TextColorProperty, new Binding("EventColor"));
            grid.Children.Add(awayScore);

            // Mirrors the home name: start-aligned with a 10-unit left margin, so it sits toward
            // the away score.
            var awayName = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5, 5, 5, 5),
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            Grid.SetRow(awayName, 0);
            Grid.SetColumn(awayName, 5);
            awayName.SetBinding(Label.TextProperty, new Binding("AwayName"));
            grid.Children.Add(awayName);

            var lblHalfTime = new Label
            {
                StyleId = "lblHalfTime",
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 10,
                TextColor = Color.Black
            };
            Grid.SetRow(lblHalfTime, 0);
            Grid.SetColumn(lblHalfTime, 6);
            // The last column binds only HomeHalfTimeScore. Whatever that one property holds is
            // all this column displays.
            lblHalfTime.SetBinding(Label.TextProperty, new Binding("HomeHalfTimeScore"));
            grid.Children.Add(lblHalfTime);

            // The grid is the container's only child. The container therefore supplies the bound
            // background colour and the tap target for the whole row.
            container.Children.Add(grid);

            // A ListView item template must produce a Cell, so the StackLayout is wrapped as the
            // View of a ViewCell.
            return new ViewCell { View = container };
        }
    }
}
