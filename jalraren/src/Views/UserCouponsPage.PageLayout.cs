/*
 * Builds the whole coupon page in code: a dark five-row grid holding two filter pickers, a colour
 * legend of coupon outcomes, a pair of tab-like frames and two coupon lists that share one row.
 * The helper methods each build one repeated piece and set its grid row and column, so the caller
 * only adds the view it gets back. Taps and picker changes are wired to the page's handler
 * methods.
 */
using System;
using Xamarin.Forms;
using jalraren.Resources;
using Xamarin.CommunityToolkit.Effects;

namespace jalraren.Views
{
    public partial class UserCouponsPage : ContentPage
    {
        string wifiimagedata;

        /// <summary>
        /// InitializeComponent assigns these fields, and the page's handlers use them after layout:
        /// the two filter pickers, the tab frames with their inner frames, and the two lists.
        /// </summary>
        Picker pckdate;
        Picker pckstatus;
        Frame playfrm;
        Frame playbtn;
        Frame savefrm;
        Frame savebtn;
        ListView playkuponlist;
        ListView savekuponlist;

        /// <summary>
        /// Fills maingrid by row: 0 for filters, 1 for the legend, 2 for the tab switch, 3 for both
        /// coupon lists stacked in one cell, and 4 as a 20-unit bottom margin. The saved list
        /// starts hidden, so the played list shows first, and its inner frame gets the gold
        /// gradient while the saved one stays dark.
        /// </summary>
        private void InitializeComponent()
        {
            var gold = (Color)Application.Current.Resources["BGGold"];

            var gradient1 = new LinearGradientBrush { StartPoint = new Point(1, 0), EndPoint = new Point(1, 1) };
            gradient1.GradientStops.Add(new GradientStop(Color.FromHex("#947A4B"), 0.1f));
            gradient1.GradientStops.Add(new GradientStop(Color.FromHex("#E3CC9B"), 1f));

            var gradient2 = new LinearGradientBrush { StartPoint = new Point(1, 0), EndPoint = new Point(1, 1) };
            gradient2.GradientStops.Add(new GradientStop(Color.FromHex("#E3CC9B"), 0.1f));
            gradient2.GradientStops.Add(new GradientStop(Color.FromHex("#947A4B"), 1f));

            var darkbg = new LinearGradientBrush { StartPoint = new Point(1, 0), EndPoint = new Point(1, 1) };
            darkbg.GradientStops.Add(new GradientStop(Color.FromHex("#252525"), 0.1f));
            darkbg.GradientStops.Add(new GradientStop(Color.FromHex("#252525"), 1f));

            Resources = new ResourceDictionary
            {
                { "Gradient1", gradient1 },
                { "Gradient2", gradient2 },
                { "DarkBG", darkbg }
            };
            BackgroundColor = Color.FromHex("#111113");

            var maingrid = new Grid { BackgroundColor = Color.FromHex("#111113"), RowSpacing = 10 };
            maingrid.RowDefinitions.Add(new RowDefinition { Height = 70 });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = 90 });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = 70 });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            maingrid.RowDefinitions.Add(new RowDefinition { Height = 20 });

            // Filters
            var filtergrid = new Grid { ColumnSpacing = 30, Padding = new Thickness(30, 5) };
            Grid.SetRow(filtergrid, 0);
            filtergrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            filtergrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            filtergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            filtergrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });

            var datelbl = CreateFilterLabel(AppResources.TARIH, 0);
            filtergrid.Children.Add(datelbl);

            pckdate = CreateFilterPicker(AppResources.TARIH, gold);
            pckdate.SelectedIndexChanged += pckdate_SelectedIndexChanged;
            filtergrid.Children.Add(CreateFilterFrame(pckdate, TapGestureRecognizer_Tapped_1, 0, gold));

            var statuslbl = CreateFilterLabel(AppResources.DURUM, 1);
            filtergrid.Children.Add(statuslbl);

            pckstatus = CreateFilterPicker(AppResources.DURUM, gold);
            pckstatus.SelectedIndexChanged += pckstatus_SelectedIndexChanged;
            filtergrid.Children.Add(CreateFilterFrame(pckstatus, TapGestureRecognizer_Tapped_2, 1, gold));

            maingrid.Children.Add(filtergrid);

            // Legend
            var legendgrid = new Grid { RowSpacing = 5, Padding = new Thickness(10, 2) };
            Grid.SetRow(legendgrid, 1);
            legendgrid.RowDefinitions.Add(new RowDefinition { Height = 18 });
            legendgrid.RowDefinitions.Add(new RowDefinition { Height = 18 });
            legendgrid.RowDefinitions.Add(new RowDefinition { Height = 18 });
            legendgrid.Children.Add(CreateLegendRow(Color.FromHex("#AB0000"), AppResources.KAYBETTI, 0));
            legendgrid.Children.Add(CreateLegendRow(Color.FromHex("#039200"), AppResources.KAZANDI, 1));
            legendgrid.Children.Add(CreateLegendRow(Color.FromHex("#666666"), AppResources.BEKLIYOR, 2));
            legendgrid.Children.Add(CreateLegendRow(Color.FromHex("#FFA800"), AppResources.IPTAL_EDILDI, 3));
            maingrid.Children.Add(legendgrid);

            // Played / saved switch
            var tabstack = new StackLayout { Spacing = 40, Orientation = StackOrientation.Horizontal };
            Grid.SetRow(tabstack, 2);

            playfrm = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HasShadow = false,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(3),
                Background = gradient2,
                CornerRadius = 20,
                WidthRequest = 120
            };
            TouchEffect.SetPressedScale(playfrm, 1.2);
            TouchEffect.SetPressedAnimationDuration(playfrm, 150);
            var playtap = new TapGestureRecognizer();
            playtap.Tapped += Button_Clicked;
            playfrm.GestureRecognizers.Add(playtap);

            playbtn = new Frame
            {
                Background = gradient1,
                HasShadow = false,
                CornerRadius = 20,
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(1),
                Content = new Label
                {
                    Text = AppResources.OYNANAN,
                    FontFamily = "FontMontserratExtraBold",
                    BackgroundColor = Color.Transparent,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black,
                    FontSize = 14
                }
            };
            playfrm.Content = playbtn;
            tabstack.Children.Add(playfrm);

            savefrm = new Frame
            {
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 35,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(3),
                Background = gradient2,
                CornerRadius = 20,
                WidthRequest = 120
            };
            TouchEffect.SetPressedScale(savefrm, 1.2);
            TouchEffect.SetPressedAnimationDuration(savefrm, 150);
            var savetap = new TapGestureRecognizer();
            savetap.Tapped += Button_Clicked_1;
            savefrm.GestureRecognizers.Add(savetap);

            savebtn = new Frame
            {
                Background = darkbg,
                HasShadow = false,
                CornerRadius = 20,
                Margin = new Thickness(-2),
                VerticalOptions = LayoutOptions.Fill,
                Padding = new Thickness(1),
                Content = new Label
                {
                    Text = AppResources.KAYDEDILEN,
                    TextColor = Color.White,
                    FontFamily = "FontMontserratExtraBold",
                    BackgroundColor = Color.Transparent,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 14
                }
            };
            savefrm.Content = savebtn;
            tabstack.Children.Add(savefrm);

            maingrid.Children.Add(tabstack);

            // Coupon lists
            playkuponlist = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(CreateCouponCell)
            };
            Grid.SetRow(playkuponlist, 3);
            maingrid.Children.Add(playkuponlist);

            savekuponlist = new ListView
            {
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(CreateCouponCell)
            };
            Grid.SetRow(savekuponlist, 3);
            maingrid.Children.Add(savekuponlist);

            Content = maingrid;
        }

        Label CreateFilterLabel(string text, int column)
        {
            var label = new Label
            {
                Padding = new Thickness(0),
                Text = text,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                FontFamily = "FontRoboto"
            };
            // Row 0 is the 20-unit label row; the picker frame goes in row 1 beneath it.
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            return label;
        }

        Picker CreateFilterPicker(string title, Color gold)
        {
            // No items are set here, and the caller attaches SelectedIndexChanged.
            return new Picker
            {
                Title = title,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = gold,
                TitleColor = gold,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = "FontRoboto",
                FontSize = 15
            };
        }

        Frame CreateFilterFrame(Picker picker, EventHandler tapped, int column, Color gold)
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 10, 0),
                HeightRequest = 40,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Fill
            };
            // A tap anywhere in the stack raises the given handler, for example
            // TapGestureRecognizer_Tapped_1 for the date filter.
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            stack.GestureRecognizers.Add(tap);
            stack.Children.Add(picker);
            // Rotating the right arrow by 90 degrees points it down, as a dropdown cue.
            stack.Children.Add(new Image
            {
                Source = "new_rightarrow.png",
                Aspect = Aspect.AspectFill,
                Rotation = 90,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent,
                HeightRequest = 10
            });

            // The 1-unit padding keeps the gold border visible around the black content.
            var frame = new Frame
            {
                BorderColor = gold,
                Padding = new Thickness(1),
                CornerRadius = 15,
                BackgroundColor = Color.Black,
                Content = stack
            };
            Grid.SetRow(frame, 1);
            Grid.SetColumn(frame, column);
            return frame;
        }

        /// <summary>
        /// Builds one legend line, a coloured dot and its label, placed in the given row.
        /// </summary>
        Grid CreateLegendRow(Color color, string text, int row)
        {
            var grid = new Grid { Padding = new Thickness(10, 0) };
            Grid.SetRow(grid, row);
            // The 18-unit column holds the 16-unit swatch, which its 16 corner radius draws as a
            // dot.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 18 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.Children.Add(new Frame
            {
                HeightRequest = 16,
                WidthRequest = 16,
                CornerRadius = 16,
                BackgroundColor = color,
                HorizontalOptions = LayoutOptions.Start
            });
            var label = new Label
            {
                Text = text,
                FontFamily = "MontserratRegular",
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 12
            };
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);
            return grid;
        }
    }
}
