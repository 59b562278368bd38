/*
 * Builds, in code, the repeated cell for the live scores list. Each cell is a vertical stack
 * holding a one-row match grid and an advertisement block beneath it. Every changing value is a
 * binding path resolved against the row item that the list sets as the cell's binding context.
 * Taps on the row, the odds icon and the favourite icon go to the page's own handlers. AddToCell
 * places each child in row 0 of the match grid at the column it is given.
 */
using jalraren.Resources;
using jalraren.Services.Login;
using jalraren.Services.NavigationService;
using jalraren.Services.Popups;
using jalraren.Utils.Loader;
using jalraren.Views.Popup;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class LiveScoresPage : ContentPage
    {
        /// <summary>
        /// Returns a new cell each time it is called. Because of that, each row gets its own
        /// controls, its own name scope and its own gesture recognizers.
        /// </summary>
        private ViewCell CreateMatchCell()
        {
            var cell = new ViewCell();
            // The scope is attached to this cell alone, so the names registered below resolve only
            // within this cell and do not clash between rows.
            var nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);

            var container = new StackLayout
            {
                Padding = new Thickness(5, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(container, 1);
            // The background comes from the item, so each row can be tinted separately.
            container.SetBinding(VisualElement.BackgroundColorProperty, "Itembgcolor");

            var matchGrid = new Grid();
            // A row item can hide the match grid and leave only the ad block visible, because the
            // two are independent children of the container.
            matchGrid.SetBinding(VisualElement.IsVisibleProperty, "MatchVisible");
            matchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            // Star widths are relative, and these eleven add up to 1.12. Each column gets its
            // share of that total, so a 0.29 name column takes about 0.29 / 1.12 ≈ 26% of the
            // width, and a 0.03 spacer takes about 2.7%. Adding or removing an entry shifts every
            // column index used by AddToCell below.
            foreach (var width in new[] { 0.13, 0.03, 0.29, 0.03, 0.08, 0.03, 0.08, 0.03, 0.29, 0.06, 0.07 })
            {
                matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
            }

            var tappedDailyA = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tappedDailyA.StyleId = "tappedDailyA";
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("tappedDailyA", tappedDailyA);
            // This recognizer sits on the whole match grid, so a tap anywhere in the row reaches
            // the handler unless a child's own recognizer catches it first.
            tappedDailyA.Tapped += tappedDailyA_Tapped;
            matchGrid.GestureRecognizers.Add(tappedDailyA);

            var lblResult = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoB",
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold
            };
            lblResult.StyleId = "lblResult";
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("lblResult", lblResult);
            lblResult.SetBinding(Label.TextColorProperty, "EventColor");
            // The time text shares the EventColor binding with both scores and the separator, so
            // those four elements always change colour together.
            lblResult.SetBinding(Label.TextProperty, "Time");
            AddToCell(matchGrid, lblResult, 0);

            var liveImage = new Image
            {
                MinimumHeightRequest = 25,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            // The item's value is used directly as the image source.
            liveImage.SetBinding(Image.SourceProperty, "IsIddaaLive");
            AddToCell(matchGrid, liveImage, 1);

            // The home name is aligned End and the away name Start, so both names sit against the
            // score columns in the middle. Tail truncation cuts long names with an ellipsis
            // instead of wrapping them inside the fixed 40-unit row.
            var homeName = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 13,
                TextColor = Color.Black
            };
            homeName.SetBinding(Label.FontFamilyProperty, "HomeFontAttr");
            homeName.SetBinding(Label.TextProperty, "HomeName");
            AddToCell(matchGrid, homeName, 2);

            // The red-card count is drawn as a small white-on-colour badge. Its colour comes from
            // HomeRedCardBg, and the 2-unit side padding widens that coloured area around the
            // digits.
            var homeRedCard = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 9,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                Padding = new Thickness(2, 0, 2, 0)
            };
            homeRedCard.SetBinding(Label.TextProperty, "HomeRedCard");
            homeRedCard.SetBinding(VisualElement.BackgroundColorProperty, "HomeRedCardBg");
            AddToCell(matchGrid, homeRedCard, 3);

            var homeScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoB",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold
            };
            homeScore.SetBinding(Label.TextProperty, "HomeFTScore");
            homeScore.SetBinding(Label.TextColorProperty, "EventColor");
            AddToCell(matchGrid, homeScore, 4);

            var scoreSeparator = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                Text = "-"
            };
            scoreSeparator.SetBinding(Label.TextColorProperty, "EventColor");
            AddToCell(matchGrid, scoreSeparator, 5);

            var awayScore = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoB",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold
            };
            awayScore.SetBinding(Label.TextProperty, "AwayFTScore");
            awayScore.SetBinding(Label.TextColorProperty, "EventColor");
            AddToCell(matchGrid, awayScore, 6);

            var awayRedCard = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                FontFamily = "FontRobotoR",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 9,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                Padding = new Thickness(2, 0, 2, 0)
            };
            awayRedCard.SetBinding(Label.TextProperty, "AwayRedCard");
            awayRedCard.SetBinding(VisualElement.BackgroundColorProperty, "AwayRedCardBg");
            AddToCell(matchGrid, awayRedCard, 7);

            var awayName = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 13,
                TextColor = Color.Black
            };
            awayName.SetBinding(Label.FontFamilyProperty, "AwayFontAttr");
            awayName.SetBinding(Label.TextProperty, "AwayName");
            AddToCell(matchGrid, awayName, 8);

            // The icon is wrapped in a padded grid so the tap area covers the whole column cell
            // rather than just the image. This grid has no enabled binding, so it stays tappable
            // for every row.
            var oddsGrid = new Grid
            {
                Padding = new Thickness(0, 3, 3, 3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            var oddsTap = new TapGestureRecognizer();
            oddsTap.Tapped += TapGestureRecognizer_Tapped_4;
            oddsGrid.GestureRecognizers.Add(oddsTap);
            var oddsImage = new Image
            {
                MinimumHeightRequest = 17,
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            oddsImage.SetBinding(Image.SourceProperty, "IsIddaa");
            oddsGrid.Children.Add(oddsImage);
            AddToCell(matchGrid, oddsGrid, 9);

            var favouriteGrid = new Grid
            {
                Padding = new Thickness(0, 3, 3, 3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };
            // One flag drives two things: it hides the favourite image and it disables the grid
            // that carries the tap recognizer. A row without the icon therefore also leaves its
            // tap area disabled.
            favouriteGrid.SetBinding(VisualElement.IsEnabledProperty, "FavImageVisible");
            var favouriteTap = new TapGestureRecognizer();
            favouriteTap.Tapped += TapGestureRecognizer_Tapped_3;
            favouriteGrid.GestureRecognizers.Add(favouriteTap);
            var favouriteImage = new Image
            {
                Margin = new Thickness(0),
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 17
            };
            favouriteImage.SetBinding(Image.SourceProperty, "FavImage");
            favouriteImage.SetBinding(VisualElement.IsVisibleProperty, "FavImageVisible");
            favouriteGrid.Children.Add(favouriteImage);
            // Column 10 is the last index of the eleven defined columns.
            AddToCell(matchGrid, favouriteGrid, 10);

            container.Children.Add(matchGrid);

            var adLayout = new StackLayout
            {
                HeightRequest = 250,
                Margin = new Thickness(-5, 0, 0, 0)
            };
            adLayout.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
            var adImage = new AdsImage
            {
                MinimumHeightRequest = 250,
                HeightRequest = 250
            };
            // Visibility is bound on both the ad layout and the image, so each follows AdVisible
            // on its own.
            adImage.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
            // AdPlace is passed through from the row item to the AdsImage's own bindable property.
            adImage.SetBinding(AdsImage.AdPlaceProperty, "AdPlace");
            adLayout.Children.Add(adImage);
            container.Children.Add(adLayout);

            cell.View = container;
            return cell;
        }

        /// <summary>
        /// Sets the row and column attached properties before adding the view to the grid. Row 0 is
        /// the only row defined on the match grid, and the column must fall between 0 and 10 to
        /// match a defined column.
        /// </summary>
        private static void AddToCell(Grid grid, View view, int column)
        {
            Grid.SetRow(view, 0);
            Grid.SetColumn(view, column);
            grid.Children.Add(view);
        }
	}
}
