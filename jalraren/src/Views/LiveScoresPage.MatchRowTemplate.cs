/*
 * Builds the per-match row of the live scores list in code: a DataTemplate whose factory returns a
 * ViewCell holding a one-row, eleven-column grid and an ad area below it. Every shown value comes
 * from a binding to a property of the item's binding context, named by string, so a misspelt or
 * renamed property is not caught at compile time. Tap handlers from the page's other partial code
 * are attached to the whole row, to the column-9 image area and to the column-10 favourite area.
 * CreateMatchLabel supplies the shared setup that each text cell starts from.
 */
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class LiveScoresPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs for each cell the list creates, so each cell gets its own
        /// controls and gesture recognizers, all wired to the same page handlers.
        /// </summary>
        private DataTemplate CreateLiveScoreItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var matchGrid = new Grid();
                // Only the match grid is hidden here; the ad area binds its visibility to a
                // different property, so an item can show the ad without a match row.
                matchGrid.SetBinding(VisualElement.IsVisibleProperty, "MatchVisible");
                matchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                // Star widths are shares of their total, 1.12, not fractions of one: each
                // team-name column gets 0.29 / 1.12, about 26% of the row. The column indices 0 to
                // 10 used below follow this order, so adding or removing a width shifts every
                // later column.
                foreach (var width in new[] { 0.13, 0.03, 0.29, 0.03, 0.08, 0.03, 0.08, 0.03, 0.29, 0.06, 0.07 })
                {
                    matchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                // This recognizer covers the whole row; the nested grids in columns 9 and 10 add
                // their own recognizers on top of it.
                var tappedDailyA = new TapGestureRecognizer { NumberOfTapsRequired = 1, StyleId = "tappedDailyA" };
                tappedDailyA.Tapped += tappedDailyA_Tapped;
                matchGrid.GestureRecognizers.Add(tappedDailyA);

                // Time, both scores and the separator all bind EventColor, so they change colour
                // together.
                var lblResult = CreateMatchLabel(12, LineBreakMode.WordWrap, LayoutOptions.StartAndExpand);
                lblResult.StyleId = "lblResult";
                lblResult.FontFamily = "FontRobotoB";
                lblResult.FontAttributes = FontAttributes.Bold;
                lblResult.SetBinding(Label.TextColorProperty, "EventColor");
                lblResult.SetBinding(Label.TextProperty, "Time");
                matchGrid.Children.Add(lblResult, 0, 0);

                var liveImage = new Image
                {
                    MinimumHeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                // No converter is set, so the bound property must give a value the Image accepts
                // as its source.
                liveImage.SetBinding(Image.SourceProperty, "IsIddaaLive");
                matchGrid.Children.Add(liveImage, 1, 0);

                // Home name is end-aligned and away name start-aligned, so both sit against the
                // score columns; tail truncation keeps long names on one line in the 40-unit row.
                var homeName = CreateMatchLabel(13, LineBreakMode.TailTruncation, LayoutOptions.End);
                // Font family is bound per item rather than fixed, so each team name can use a
                // different font.
                homeName.SetBinding(Label.FontFamilyProperty, "HomeFontAttr");
                homeName.SetBinding(Label.TextProperty, "HomeName");
                homeName.TextColor = Color.Black;
                matchGrid.Children.Add(homeName, 2, 0);

                // White text on a bound background, with two units of side padding, draws the
                // red-card count as a small badge.
                var homeRedCard = CreateMatchLabel(9, LineBreakMode.WordWrap, LayoutOptions.Start);
                homeRedCard.FontFamily = "FontRobotoR";
                homeRedCard.FontAttributes = FontAttributes.Bold;
                homeRedCard.SetBinding(Label.TextProperty, "HomeRedCard");
                homeRedCard.TextColor = Color.White;
                homeRedCard.SetBinding(VisualElement.BackgroundColorProperty, "HomeRedCardBg");
                homeRedCard.Padding = new Thickness(2, 0, 2, 0);
                matchGrid.Children.Add(homeRedCard, 3, 0);

                // Home score aligns to the end and away score to the start, so with the centred
                // separator they read as one score.
                var homeScore = CreateMatchLabel(12, LineBreakMode.WordWrap, LayoutOptions.End);
                homeScore.FontFamily = "FontRobotoB";
                homeScore.FontAttributes = FontAttributes.Bold;
                homeScore.SetBinding(Label.TextProperty, "HomeFTScore");
                homeScore.SetBinding(Label.TextColorProperty, "EventColor");
                matchGrid.Children.Add(homeScore, 4, 0);

                var scoreSeparator = CreateMatchLabel(12, LineBreakMode.WordWrap, LayoutOptions.CenterAndExpand);
                scoreSeparator.FontFamily = "FontRobotoR";
                scoreSeparator.FontAttributes = FontAttributes.Bold;
                // The separator text is fixed; only its colour follows the item.
                scoreSeparator.Text = "-";
                scoreSeparator.SetBinding(Label.TextColorProperty, "EventColor");
                matchGrid.Children.Add(scoreSeparator, 5, 0);

                var awayScore = CreateMatchLabel(12, LineBreakMode.WordWrap, LayoutOptions.Start);
                awayScore.FontFamily = "FontRobotoB";
                awayScore.FontAttributes = FontAttributes.Bold;
                awayScore.SetBinding(Label.TextProperty, "AwayFTScore");
                awayScore.SetBinding(Label.TextColorProperty, "EventColor");
                matchGrid.Children.Add(awayScore, 6, 0);

                var awayRedCard = CreateMatchLabel(9, LineBreakMode.WordWrap, LayoutOptions.End);
                awayRedCard.FontFamily = "FontRobotoR";
                awayRedCard.FontAttributes = FontAttributes.Bold;
                awayRedCard.SetBinding(Label.TextProperty, "AwayRedCard");
                awayRedCard.TextColor = Color.White;
                awayRedCard.SetBinding(VisualElement.BackgroundColorProperty, "AwayRedCardBg");
                awayRedCard.Padding = new Thickness(2, 0, 2, 0);
                matchGrid.Children.Add(awayRedCard, 7, 0);

                var awayName = CreateMatchLabel(13, LineBreakMode.TailTruncation, LayoutOptions.Start);
                awayName.SetBinding(Label.FontFamilyProperty, "AwayFontAttr");
                awayName.SetBinding(Label.TextProperty, "AwayName");
                awayName.TextColor = Color.Black;
                matchGrid.Children.Add(awayName, 8, 0);

                // Wrapping the image in a padded, filling grid makes the whole column tappable
                // rather than only the image's bounds.
                var bettingGrid = new Grid
                {
                    Padding = new Thickness(0, 3, 3, 3),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                var bettingTap = new TapGestureRecognizer();
                bettingTap.Tapped += TapGestureRecognizer_Tapped_4;
                bettingGrid.GestureRecognizers.Add(bettingTap);
                var bettingImage = new Image
                {
                    MinimumHeightRequest = 17,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                bettingImage.SetBinding(Image.SourceProperty, "IsIddaa");
                bettingGrid.Children.Add(bettingImage);
                matchGrid.Children.Add(bettingGrid, 9, 0);

                var favouriteGrid = new Grid
                {
                    Padding = new Thickness(0, 3, 3, 3),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                // The same property disables this grid and hides its image, so a hidden favourite
                // icon cannot be toggled.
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
                matchGrid.Children.Add(favouriteGrid, 10, 0);

                // Height is fixed at 250 and the ad slot comes from the item's AdPlace.
                var adImage = new AdsImage
                {
                    MinimumHeightRequest = 250,
                    HeightRequest = 250
                };
                adImage.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
                adImage.SetBinding(AdsImage.AdPlaceProperty, "AdPlace");

                // The -5 left margin cancels the item layout's left padding of 5, so the ad starts
                // at the cell's left edge.
                var adLayout = new StackLayout
                {
                    HeightRequest = 250,
                    Margin = new Thickness(-5, 0, 0, 0)
                };
                // Hiding the layout as well as the image keeps its 250-unit height request from
                // reserving empty space when no ad is shown.
                adLayout.SetBinding(VisualElement.IsVisibleProperty, "AdVisible");
                adLayout.Children.Add(adImage);

                var itemLayout = new StackLayout
                {
                    Padding = new Thickness(5, 0, 0, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(itemLayout, 1);
                // Background colour is per item, set on the layout that holds both the match row
                // and the ad.
                itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "Itembgcolor");
                itemLayout.Children.Add(matchGrid);
                itemLayout.Children.Add(adLayout);

                return new ViewCell { View = itemLayout };
            });
        }

        /// <summary>
        /// Sets only line breaking, horizontal placement, font size and vertical centring of both
        /// the label and its text; callers set font, text and colour afterwards.
        /// </summary>
        private static Label CreateMatchLabel(double fontSize, LineBreakMode lineBreakMode, LayoutOptions horizontalOptions)
        {
            return new Label
            {
                LineBreakMode = lineBreakMode,
                HorizontalOptions = horizontalOptions,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = fontSize
            };
        }
    }
}
