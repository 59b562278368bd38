/*
 * Shows the details of a basketball event in two lists, one of events and one of standings, with
 * the row layouts supplied in code. The constructor loads the XAML first and then gives each list
 * its item template. Event rows come from CreateEventRowCell, and standings rows come from the
 * LoadDataTemplate method of a new StandingsRowTemplate. CreateEventRowCell places six labels in a
 * single-row grid, wraps the grid in a StackLayout whose background is bound per item, and returns
 * the result as a ViewCell.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasketballEventDetails : ContentPage
    {
        public BasketballEventDetails()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because that call creates lstEvents.
            // DataTemplate calls CreateEventRowCell each time it needs a cell, so every row gets
            // its own set of labels.
            lstEvents.ItemTemplate = new DataTemplate(CreateEventRowCell);
            lstStandings.ItemTemplate = new DataTemplate(new StandingsRowTemplate().LoadDataTemplate);
        }

        /// <summary>
        /// Builds a fresh cell on every call and shares no state between calls. Its labels bind to
        /// eventdate, homeName, scoreHome, scoreAway and awayName on the row's binding context.
        /// </summary>
        internal static ViewCell CreateEventRowCell()
        {
            var lblResult = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRoboto",
                Padding = new Thickness(5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = 11,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetRow(lblResult, 0);
            Grid.SetColumn(lblResult, 0);
            // Despite its name, lblResult shows the event date and not a result.
            lblResult.SetBinding(Label.TextProperty, "eventdate");

            var homeNameLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5),
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.End,
                FontSize = 13,
                TextColor = Color.Black
            };
            Grid.SetRow(homeNameLabel, 0);
            Grid.SetColumn(homeNameLabel, 1);
            // Tail truncation keeps a long team name on one line, so it cannot push the score
            // columns out of the fixed-height row.
            homeNameLabel.SetBinding(Label.TextProperty, "homeName");

            var scoreHomeLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetRow(scoreHomeLabel, 0);
            Grid.SetColumn(scoreHomeLabel, 2);
            scoreHomeLabel.SetBinding(Label.TextProperty, "scoreHome");

            var separatorLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 13,
                FontAttributes = FontAttributes.Bold,
                Text = "-",
                TextColor = Color.Black
            };
            // The separator has fixed text and no binding, so it is the same in every row.
            Grid.SetRow(separatorLabel, 0);
            Grid.SetColumn(separatorLabel, 3);

            var scoreAwayLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(0, 5, 5, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            };
            Grid.SetRow(scoreAwayLabel, 0);
            Grid.SetColumn(scoreAwayLabel, 4);
            scoreAwayLabel.SetBinding(Label.TextProperty, "scoreAway");

            var awayNameLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                FontFamily = "FontRobotoM",
                Padding = new Thickness(5),
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                TextColor = Color.Black
            };
            Grid.SetRow(awayNameLabel, 0);
            Grid.SetColumn(awayNameLabel, 5);
            awayNameLabel.SetBinding(Label.TextProperty, "awayName");

            var grid = new Grid();
            // The row is fixed at 30 units. The star widths are relative to their total of 1.34,
            // so each team-name column gets 0.45/1.34, about 34% of the width, and the separator
            // gets about 1.5%.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.20, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.45, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.11, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.02, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.11, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.45, GridUnitType.Star) });
            // The children take their positions from the Grid.SetRow and Grid.SetColumn calls made
            // above, not from the order they are added in.
            grid.Children.Add(lblResult);
            grid.Children.Add(homeNameLabel);
            grid.Children.Add(scoreHomeLabel);
            grid.Children.Add(separatorLabel);
            grid.Children.Add(scoreAwayLabel);
            grid.Children.Add(awayNameLabel);

            var stack = new StackLayout
            {
                Padding = new Thickness(5),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(stack, 1);
            // Each row's background colour comes from the bound item's itembgcolorhex, so rows can
            // differ in colour.
            stack.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");
            stack.Children.Add(grid);

            var cell = new ViewCell { View = stack };

            // Giving the cell its own name scope lets lblResult be looked up by name within this
            // cell. Separate cells can therefore reuse the same name without clashing.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);
            ((INameScope)nameScope).RegisterName("lblResult", lblResult);
            // StyleId is filled in only when it is unset, so a value that was already assigned is
            // kept.
            if (lblResult.StyleId == null)
            {
                lblResult.StyleId = "lblResult";
            }

            return cell;
        }
    }
}
