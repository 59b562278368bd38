/*
 * Builds, in code, the row template for a standings list and supplies the page's constructor and
 * two private handlers. LoadDataTemplate returns a ViewCell whose background and every label and
 * image bind by path to the row's item, so each row's content comes entirely from the list's
 * items. The constructor loads the XAML first, then sets the page background from the application
 * resources and the date icon. NavigateToReklamSeyret pushes an EventsListPage, with a new
 * EventListModel as its context, as a modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.MtAdmob;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Extensions;
using jalraren.Helpers;
using  jalraren.ViewModels;
using jalraren.Views;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetailPage : ContentPage
    {

        /// <summary>
        /// Each call builds a new, independent cell tree; nothing is passed in, and all row data
        /// arrives through bindings resolved against the cell's BindingContext.
        /// </summary>
        private ViewCell LoadDataTemplate()
        {
            var root = new ViewCell();
            var stackLayout = new StackLayout()
            {
                Padding = new Thickness(3)
            };
            // Binding paths are case-sensitive, so the item must expose a property named exactly
            // itembgcolor for the row background to change.
            stackLayout.SetBinding(StackLayout.BackgroundColorProperty, new Binding("itembgcolor"));
            var grid = new Grid();

            // Every child added below is placed in row 0, which sizes to its tallest content.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Star widths are proportional to their sum (eight columns at 0.07 plus 0.06, 0.30 and
            // 0.09 give 1.01), so on a 360-unit-wide grid the team column gets about 360 × 0.30 /
            // 1.01 ≈ 107 units.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.06, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.30, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.07, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.09, GridUnitType.Star) });

            var rangenum = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            // Values set directly on the label (font family, colour, size, bold) take precedence
            // over the setters in ListItemDetailTextStyle, so the style only affects properties
            // not set here.
            rangenum.SetBinding(Label.TextProperty, new Binding("ListNum"));
            rangenum.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            // The converter parses the invariant string "12" into the double 12.0.
            rangenum.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            rangenum.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
            // Children.Add(view, left, top) takes the column first, so this puts the number in
            // column 0, row 0.
            grid.Children.Add(rangenum, 0, 0);

            var imgTeamFlag = new Xamarin.Forms.Image
            {
                StyleId = "imgTeamFlag"
            };
            // Setting the Grid attached properties and then calling the plain Add places the flag
            // the same way as Add(view, 1, 0).
            Grid.SetRow(imgTeamFlag, 0);
            Grid.SetColumn(imgTeamFlag, 1);
            imgTeamFlag.SetBinding(Image.SourceProperty, new Binding("Flag"));
            imgTeamFlag.VerticalOptions = LayoutOptions.Center;
            // A fixed height request keeps the flag from enlarging the auto-sized row beyond the
            // text labels.
            imgTeamFlag.HeightRequest = 20;
            grid.Children.Add(imgTeamFlag);

            var teamname = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            teamname.SetBinding(Label.TextProperty, new Binding("Team"));
            teamname.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            teamname.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(teamname, 2, 0);

            // Columns 3 through 9 repeat one label setup that differs only by binding path and
            // column index (Ended, Winned, Drawed, Lossed, Golaed, Eated, Averaged), so a change
            // to their shared look must be made in each block.
            var livebetbutton = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            livebetbutton.SetBinding(Label.TextProperty, new Binding("Ended"));
            livebetbutton.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            livebetbutton.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(livebetbutton, 3, 0);

            var totalwins = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totalwins.SetBinding(Label.TextProperty, new Binding("Winned"));
            totalwins.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totalwins.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totalwins, 4, 0);

            var totaldraws = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totaldraws.SetBinding(Label.TextProperty, new Binding("Drawed"));
            totaldraws.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totaldraws.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totaldraws, 5, 0);

            var totallosses = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totallosses.SetBinding(Label.TextProperty, new Binding("Lossed"));
            totallosses.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totallosses.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totallosses, 6, 0);

            var totalscoreds = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totalscoreds.SetBinding(Label.TextProperty, new Binding("Golaed"));
            totalscoreds.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totalscoreds.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totalscoreds, 7, 0);

            var totaleateds = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totaleateds.SetBinding(Label.TextProperty, new Binding("Eated"));
            totaleateds.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totaleateds.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totaleateds, 8, 0);

            var totalaverages = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = new Color(0, 0, 0, 1),
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            totalaverages.SetBinding(Label.TextProperty, new Binding("Averaged"));
            totalaverages.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            totalaverages.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            grid.Children.Add(totalaverages, 9, 0);

            // Only the points column uses red text and, together with the row number in column 0,
            // bold weight.
            var point = new Label
            {
                FontFamily = "FontRobotoM",
                TextColor = Color.Red,
                Padding = new Thickness(5, 8, 5, 5),
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            point.SetBinding(Label.TextProperty, new Binding("Points"));
            point.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
            point.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12");
            point.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
            grid.Children.Add(point, 10, 0);

            stackLayout.Children.Add(grid);

            // The Color constructor takes components from 0 to 1, so each byte value is divided by
            // 255: 127/255 ≈ 0.498, 143/255 ≈ 0.561, 166/255 ≈ 0.651, with alpha left at 1.
            var line = new BoxView()
            {
                BackgroundColor = new Color(127d / 255.0, 143d / 255.0, 166d / 255.0),
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Because the separator is added after the grid, the stack draws it as a 1-unit line
            // under each row.
            stackLayout.Children.Add(line);

            // The finished layout becomes the cell's content only after all children are attached.
            root.View = stackLayout;
            return root;
        }

        public EventDetailPage()
        {
            // This must run first because it creates the XAML-named elements such as imgDate;
            // touching them earlier would hit a null reference.
            InitializeComponent();
            // The resource indexer throws if the key is missing, and the cast throws if the stored
            // value is not a Color.
            BackgroundColor = (Color)App.Current.Resources["eventtable_background_color"];
            // The string converts implicitly to a file image source, so "date" is looked up as an
            // image resource on each platform.
            imgDate.Source = "date";
        }

        private void OnEventItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A null selection causes an immediate return, and a non-null one has no further
            // effect here either.
            if (e.SelectedItem == null)
                return;
        }

        /// <summary>
        /// Being async void, any exception from the push cannot be awaited or caught by a caller.
        /// </summary>
        private async void NavigateToReklamSeyret()
        {
            // CreateInstance needs a public parameterless constructor on EventsListPage, and the
            // cast fails if that type is not a Page.
            var page = (Page)Activator.CreateInstance(typeof(EventsListPage));
            // The context is set before the push so the new page's bindings resolve when it first
            // appears.
            page.BindingContext = new EventListModel();
            // A modal page sits above the current navigation stack and has to be removed with
            // PopModalAsync, not PopAsync.
            await Navigation.PushModalAsync(page);
        }
    }
}
