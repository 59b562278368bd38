/*
 * Builds the event detail page's list cell templates in code when the page is constructed. The
 * constructor hides the navigation bar and gives templates to three lists: the timeline takes a
 * row template from EventRowTemplate, while the events and players lists share one group header
 * factory and each get their own item template. Each factory returns a DataTemplate whose lambda
 * builds a fresh ViewCell for every row, with labels bound by property name to the list's item or
 * group objects.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetailPage : ContentPage
    {
        #region PAGE LOAD

        public EventDetailPage()
        {
            // The named lists are only set once InitializeComponent has run, so the template
            // assignments below must come after it.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // LoadDataTemplate is passed as the factory, so it runs once for each timeline cell
            // the list creates.
            lstTimeline.ItemTemplate = new DataTemplate(new EventRowTemplate().LoadDataTemplate);
            // The header factory is called once per list, so events and players each hold their
            // own DataTemplate instance.
            lstEvents.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstEvents.ItemTemplate = CreateEventItemTemplate();
            lstPlayers.GroupHeaderTemplate = CreateGroupHeaderTemplate();
            lstPlayers.ItemTemplate = CreatePlayerTemplate();
        }

        #endregion PAGE LOAD

        #region TEMPLATES

        /// <summary>
        /// The header is a background image with a centred white title over it; the title binds to
        /// groupText on each group object.
        /// </summary>
        private static DataTemplate CreateGroupHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new ViewCell { Height = 40 };

                var backgroundImage = new Image
                {
                    Source = "leaguesbg.png",
                    Margin = new Thickness(0, 0, 0, 0),
                    Aspect = Aspect.AspectFill,
                    MinimumHeightRequest = 40,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The image and the title stack share rootGrid's single cell; the image is added
                // first, so it is drawn behind the title.
                Grid.SetRow(backgroundImage, 0);
                Grid.SetColumn(backgroundImage, 0);

                var titleGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

                var titleLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    Margin = new Thickness(2, 12, 0, 0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 14,
                    TextColor = Color.White
                };
                titleLabel.SetBinding(Label.TextProperty, "groupText");
                titleGrid.Children.Add(titleLabel);

                var titleStack = new StackLayout();
                Grid.SetRow(titleStack, 0);
                titleStack.Children.Add(titleGrid);

                var rootGrid = new Grid();
                rootGrid.Children.Add(backgroundImage);
                rootGrid.Children.Add(titleStack);

                cell.View = rootGrid;
                return cell;
            });
        }

        /// <summary>
        /// Each player row shows the player name on the left and the position on the right, over a
        /// background taken from the item's itembgcolorhex value.
        /// </summary>
        private static DataTemplate CreatePlayerTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new ViewCell();

                var rowStack = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(rowStack, 1);
                rowStack.SetBinding(VisualElement.BackgroundColorProperty, "itembgcolorhex");

                var rowGrid = new Grid();
                rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                // The star widths split the row 5:1:4, so a 400-unit row gives 200, 40 and 160;
                // column 1 holds nothing and acts as a gap.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.50, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.10, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) });

                // Long names are cut short at the end so they stay inside column 0, while the
                // position label wraps instead.
                var playerNameLabel = new Label
                {
                    StyleId = "lblResult",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontFamily = "FontRoboto",
                    Padding = new Thickness(5, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = new Color(0, 0, 0, 1)
                };
                Grid.SetColumn(playerNameLabel, 0);
                playerNameLabel.SetBinding(Label.TextProperty, "playerName");
                rowGrid.Children.Add(playerNameLabel);

                var positionLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    FontFamily = "FontRobotoM",
                    Padding = new Thickness(0, 5, 5, 0),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 13,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                Grid.SetColumn(positionLabel, 2);
                positionLabel.SetBinding(Label.TextProperty, "position");
                rowGrid.Children.Add(positionLabel);

                rowStack.Children.Add(rowGrid);
                cell.View = rowStack;
                return cell;
            });
        }

        #endregion TEMPLATES
    }
}
