/*
 * Builds the row template for the coupon list. Each row is a dark rounded frame holding a 3:1
 * two-column grid, with the bound game name on the left and a status badge on the right whose text
 * and background color come from the row's item. A tap anywhere handled by the outer frame goes to
 * the page's TapGestureRecognizer_Tapped handler.
 */
using jalraren.Models.GameModel;
using jalraren.Resources;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class UserCouponsPage : ContentPage
    {
        /// <summary>
        /// Builds one list row as a template: the bindings resolve against each row's
        /// BindingContext, so every cell created here must be fed a GamesResponse.
        /// </summary>
        private ViewCell CreateCouponCell()
        {
            // This grid is the frame's only content and holds both the title and the status badge
            // side by side.
            Grid gridCoupon = new Grid();
            Frame frameTitle = new Frame
            {
                CornerRadius = 10,
                Padding = new Thickness(1),
                HeightRequest = 50,
                BackgroundColor = Color.FromHex("#2E2E2E"),
                Margin = new Thickness(10, 2),
                HasShadow = false,
            };
            // Each call creates its own recognizer for its cell, and it is attached to the outer
            // frame rather than to a label.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            frameTitle.GestureRecognizers.Add(tapGestureRecognizer);

            // Star widths split the grid's width 3:1, so a grid about 400 units wide gives roughly
            // 300 to the title and 100 to the status.
            gridCoupon.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            gridCoupon.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // title
            Label title = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Fill,
                FontFamily = "FontRobotoB",
                Padding = new Thickness(20, 5, 5, 5),
                HorizontalOptions = LayoutOptions.Start
            };
            title.SetBinding(Label.TextProperty, nameof(GamesResponse.GameName));
            title.LineBreakMode = LineBreakMode.NoWrap;
            // The style comes from a dynamic resource, but the font size, weight and color set
            // below are local values, so they take precedence over matching setters in that style.
            title.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            title.FontSize = 16;
            title.FontAttributes = FontAttributes.Bold;
            title.TextColor = Color.White;

            // status
            Frame frameStatus = new Frame
            {
                CornerRadius = 10,
                Padding = new Thickness(1),
                Margin = new Thickness(-1),
                HasShadow = false
            };
            // The badge color is bound per row, so each item supplies its own status color through
            // StatusBG.
            frameStatus.SetBinding(Frame.BackgroundColorProperty, nameof(GamesResponse.StatusBG));


            Label labelStatus = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "FontRobotoB",
                Padding = new Thickness(10, 10, 10, 10),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(labelStatus, 1);
            labelStatus.SetBinding(Label.TextProperty, nameof(GamesResponse.EndedTotal));
            labelStatus.LineBreakMode = LineBreakMode.NoWrap;
            labelStatus.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            labelStatus.FontSize = 18;
            labelStatus.FontAttributes = FontAttributes.Bold;
            labelStatus.TextColor = Color.White;

            frameStatus.Content = labelStatus;

            // The title sits in column 0 and the status frame in column 1; both use the default
            // row 0.
            gridCoupon.Children.Add(title);
            Grid.SetRow(title, 0);
            Grid.SetColumn(title, 0);
            gridCoupon.Children.Add(frameStatus);
            Grid.SetColumn(frameStatus, 1);

            frameTitle.Content = gridCoupon;
            // The ViewCell wraps the whole frame, so the frame's margin and rounded corners frame
            // each list row.
            ViewCell MainViewCell = new ViewCell();
            MainViewCell.View = frameTitle;

            return MainViewCell;
        }
    }
}
