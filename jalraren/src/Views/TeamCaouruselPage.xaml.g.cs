using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views {

    public partial class TeamCaouruselPage : ContentPage {

        private object LoadDataTemplate() {
            var lblResult = new Label {
                StyleId = "lblResult",
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoR",
                Padding = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                TextColor = new Color(0, 0, 0, 1)
            };
            Grid.SetColumn(lblResult, 0);
            lblResult.SetBinding(Label.TextProperty, "item");

            var valueLabel = new Label {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, "itemvalue");

            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
            grid.Children.Add(lblResult);
            grid.Children.Add(valueLabel);

            var stack = new StackLayout {
                HeightRequest = 40
            };
            stack.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolor");
            stack.Children.Add(grid);

            var cell = new ViewCell();
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);
            ((INameScope)nameScope).RegisterName("lblResult", lblResult);
            cell.View = stack;
            return cell;
        }
    }
}
