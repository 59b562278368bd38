using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Views
{
    public partial class CouruselViewTest
    {
        private sealed class GroupHeaderTemplate
        {
            internal object[] parentValues;
            internal CouruselViewTest root;

            internal object LoadDataTemplate()
            {
                var dataTemplate = new global::Xamarin.Forms.ViewCell ();global::Xamarin.Forms.Internals.NameScope.SetNameScope (dataTemplate, new global::Xamarin.Forms.Internals.NameScope());
                dataTemplate.Height = 40;
                var image1 = new global::Xamarin.Forms.Image {
                    Source = "leaguesbg.png", Margin = new global::Xamarin.Forms.Thickness(0, 0, 0, 0), Aspect = Aspect.AspectFill, MinimumHeightRequest = 40, HorizontalOptions = LayoutOptions.StartAndExpand
                };
                image1.SetValue (Grid.RowProperty, 0);
                image1.SetValue (Grid.ColumnProperty, 0);
                var grid2 = new global::Xamarin.Forms.Grid {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions = {new global::Xamarin.Forms.RowDefinition{Height = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40")}, },
                };
                var label1 = new global::Xamarin.Forms.Label {
                    FontFamily = "FontRobotoB",
                };
                label1.Margin = new global::Xamarin.Forms.Thickness(2, 12, 0, 0); label1.HorizontalOptions = LayoutOptions.CenterAndExpand;
                label1.FontSize = 14;
                label1.TextColor = Xamarin.Forms.Color.White;
                label1.SetBinding (Xamarin.Forms.Label.TextProperty, "groupText");
                grid2.Children.Add (label1);
                var stackLayout1 = new global::Xamarin.Forms.StackLayout {
                    Children = {grid2, },
                };
                stackLayout1.SetValue (Grid.RowProperty, 0);
                var grid1 = new global::Xamarin.Forms.Grid {
                    Children = {image1, stackLayout1, },
                };
                dataTemplate.View = grid1;return dataTemplate;
            }
        }

        private sealed class PlayerRowTemplate
        {
            internal object[] parentValues;
            internal CouruselViewTest root;

            internal object LoadDataTemplate()
            {
                var dataTemplate = new global::Xamarin.Forms.ViewCell ();
                var nameScope = new global::Xamarin.Forms.Internals.NameScope();global::Xamarin.Forms.Internals.NameScope.SetNameScope (dataTemplate, nameScope);
                var lstTeamTab = new Xamarin.Forms.TapGestureRecognizer () {
                    NumberOfTapsRequired = 1,
                };
                var lblResult = new global::Xamarin.Forms.Label ();
                ((INameScope)nameScope).RegisterName ("lstTeamTab", lstTeamTab);
                if (lstTeamTab.StyleId == null) lstTeamTab.StyleId = "lstTeamTab";
                ((INameScope)nameScope).RegisterName ("lblResult", lblResult);
                if (lblResult.StyleId == null)
                    lblResult.StyleId = "lblResult";
                var stackLayout1 = new global::Xamarin.Forms.StackLayout {
                    Padding = new global::Xamarin.Forms.Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                stackLayout1.SetValue (Grid.RowProperty, 1);
                stackLayout1.SetBinding (Xamarin.Forms.VisualElement.BackgroundColorProperty, "itembgcolorhex");
                lstTeamTab.Tapped += root.lstTeamTab_Tapped;
                stackLayout1.GestureRecognizers.Add (lstTeamTab);
                var grid1 = new global::Xamarin.Forms.Grid {
                    RowDefinitions = {new global::Xamarin.Forms.RowDefinition{Height = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("30")}, },
                    ColumnDefinitions = {new global::Xamarin.Forms.ColumnDefinition{Width = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.50*")}, new global::Xamarin.Forms.ColumnDefinition{Width = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.10*")}, new global::Xamarin.Forms.ColumnDefinition{Width = (GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("0.40*")}, },
                };
                lblResult.SetValue (Grid.ColumnProperty, 0);
                lblResult.LineBreakMode = LineBreakMode.TailTruncation;
                lblResult.FontFamily = "FontRoboto";
                lblResult.Padding = new global::Xamarin.Forms.Thickness(5, 5, 5, 5);
                lblResult.HorizontalOptions = LayoutOptions.StartAndExpand;
                lblResult.FontSize = 14;
                lblResult.FontAttributes = FontAttributes.Bold;
                lblResult.TextColor = new global::Xamarin.Forms.Color(0.0, 0.0, 0.0, 1.0);
                lblResult.SetBinding (Xamarin.Forms.Label.TextProperty, "playerName");
                grid1.Children.Add (lblResult);
                var label2 = new global::Xamarin.Forms.Label {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new global::Xamarin.Forms.Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                };
                label2.SetValue (Grid.ColumnProperty, 2);
                label2.FontSize = 13;
                label2.FontAttributes = FontAttributes.Bold;
                label2.SetBinding (Xamarin.Forms.Label.TextProperty, "position");
                label2.TextColor = Xamarin.Forms.Color.Black;
                grid1.Children.Add (label2);
                stackLayout1.Children.Add (grid1);
                dataTemplate.View = stackLayout1;return dataTemplate;
            }
        }

        private sealed partial class ListItemTemplate
        {
            internal object[] parentValues;
            internal CouruselViewTest root;
        }
    }
}
