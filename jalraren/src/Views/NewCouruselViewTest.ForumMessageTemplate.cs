/*
 * Builds the visual tree for one forum message row in code: a padded stack layout that wraps a
 * two-row grid, with a formatted label joining user name and message on top and a relative-time
 * label below. Every changing value is bound by property name, so the returned layout shows data
 * only once it gets or inherits a binding context.
 */
namespace jalraren.Views {
    using System;
    using Xamarin.Forms;
    
    
    public partial class NewCouruselViewTest : global::Xamarin.Forms.ContentPage {
        
        private sealed partial class ForumMessageRow {
            
            internal object LoadDataTemplate() {
                StackLayout stackLayout = new StackLayout
                {
                    Padding = new Thickness(5D, 5D, 5D, 5D),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Row 1 takes effect only when this layout is placed inside a Grid parent.
                Grid.SetRow(stackLayout, 1);
                stackLayout.SetBinding(VisualElement.BackgroundColorProperty, "ForumMessageBg");
                // The row height comes from each item's Height value, not from the measured
                // content.
                stackLayout.SetBinding(VisualElement.HeightRequestProperty, "Height");

                Grid grid = new Grid { RowSpacing = 2D };
                // The star row gets whatever the fixed 15-unit time row leaves: with Height 100,
                // padding removes 10, spacing 2 and the time row 15, leaving 73 for the message.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15D) });

                Label messageLabel = new Label { HorizontalOptions = LayoutOptions.Start };
                Grid.SetRow(messageLabel, 0);

                FormattedString formattedString = new FormattedString();

                Span userNameSpan = new Span
                {
                    FontFamily = "FontRobotoB",
                    FontSize = 13D,
                    TextColor = Color.DarkGoldenrod
                };
                userNameSpan.SetBinding(Span.TextProperty, "UserName");
                formattedString.Spans.Add(userNameSpan);

                // No FontFamily is set, so the separator uses the platform default font, unlike
                // the spans on either side.
                Span separatorSpan = new Span
                {
                    Text = " : ",
                    FontSize = 13D,
                    TextColor = Color.DarkGoldenrod
                };
                formattedString.Spans.Add(separatorSpan);

                Span messageSpan = new Span
                {
                    FontFamily = "FontRoboto",
                    FontSize = 13D
                };
                messageSpan.SetBinding(Span.TextProperty, "Message");
                messageSpan.TextColor = Color.Black;
                formattedString.Spans.Add(messageSpan);

                messageLabel.FormattedText = formattedString;
                grid.Children.Add(messageLabel);

                Label timeLabel = new Label
                {
                    FontFamily = "FontRoboto",
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 12D
                };
                // The time label sits in the fixed 15-unit row, so it stays the same height
                // however long the message is.
                Grid.SetRow(timeLabel, 1);
                timeLabel.SetBinding(Label.TextProperty, "MessageRelativeTime");
                timeLabel.TextColor = Color.SlateGray;
                grid.Children.Add(timeLabel);

                stackLayout.Children.Add(grid);
                return stackLayout;
            }
        }
    }
}
