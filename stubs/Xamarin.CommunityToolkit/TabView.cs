// Stand-in for the Xamarin.CommunityToolkit package: TabView and TabViewItem (Xamarin.CommunityToolkit.UI.Views).
// The tab strip holds the items, each drawn by its ControlTemplate; tapping an item raises TabTapped and, when it
// has content, selects it: the content area then shows that item's Content.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public enum TabStripPlacement
    {
        Top,
        Bottom
    }

    public class TabTappedEventArgs : EventArgs
    {
        public TabTappedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public int NewPosition { get; set; }

        public int OldPosition { get; set; }
    }

    [ContentProperty(nameof(Content))]
    public class TabViewItem : TemplatedView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem));

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(TabViewItem), propertyChanged: Update);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TabViewItem), 14d);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TabViewItem), Color.Default, propertyChanged: Update);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(TabViewItem), Color.Default, propertyChanged: Update);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(TabViewItem));

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewItem), false, propertyChanged: Update);

        public static readonly BindableProperty CurrentIconProperty =
            BindableProperty.Create(nameof(CurrentIcon), typeof(ImageSource), typeof(TabViewItem));

        public static readonly BindableProperty CurrentTextColorProperty =
            BindableProperty.Create(nameof(CurrentTextColor), typeof(Color), typeof(TabViewItem), Color.Default);

        public event EventHandler<TabTappedEventArgs> TabTapped;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public Color TextColorSelected
        {
            get { return (Color)GetValue(TextColorSelectedProperty); }
            set { SetValue(TextColorSelectedProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public ImageSource CurrentIcon
        {
            get { return (ImageSource)GetValue(CurrentIconProperty); }
            private set { SetValue(CurrentIconProperty, value); }
        }

        public Color CurrentTextColor
        {
            get { return (Color)GetValue(CurrentTextColorProperty); }
            private set { SetValue(CurrentTextColorProperty, value); }
        }

        internal void OnTabTapped(int position)
        {
            TabTapped?.Invoke(this, new TabTappedEventArgs(position));
        }

        private static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (TabViewItem)bindable;
            item.CurrentIcon = item.Icon;
            item.CurrentTextColor = item.IsSelected ? item.TextColorSelected : item.TextColor;
        }
    }

    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), 0, propertyChanged: SelectedIndexChanged);

        /// <summary>
        /// Stored only: the content switches at once, whereas the toolkit animates the change of
        /// tab when this is true.
        /// </summary>
        public static readonly BindableProperty IsTabTransitionEnabledProperty =
            BindableProperty.Create(nameof(IsTabTransitionEnabled), typeof(bool), typeof(TabView), true);

        /// <summary>
        /// Stored only: no swipe changes the tab here, unlike the toolkit, which moves between tabs
        /// when the content is swiped and this is true.
        /// </summary>
        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabView), true);

        public static readonly BindableProperty TabStripHeightProperty =
            BindableProperty.Create(nameof(TabStripHeight), typeof(double), typeof(TabView), 48d, propertyChanged: Arrange);

        public static readonly BindableProperty TabContentBackgroundColorProperty =
            BindableProperty.Create(nameof(TabContentBackgroundColor), typeof(Color), typeof(TabView), Color.Default, propertyChanged: Arrange);

        public static readonly BindableProperty TabStripPlacementProperty =
            BindableProperty.Create(nameof(TabStripPlacement), typeof(TabStripPlacement), typeof(TabView), TabStripPlacement.Top, propertyChanged: Arrange);

        public static readonly BindableProperty TabStripBackgroundViewProperty =
            BindableProperty.Create(nameof(TabStripBackgroundView), typeof(View), typeof(TabView), propertyChanged: BackgroundViewChanged);

        private readonly Grid strip = new Grid { ColumnSpacing = 0 };
        private readonly StackLayout stripItems = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        private readonly ContentView contentArea = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };

        public TabView()
        {
            strip.Children.Add(stripItems);
            Content = new StackLayout { Spacing = 0, Children = { contentArea, strip } };
            TabItems.CollectionChanged += (s, e) => Rebuild();
            Arrange(this, null, null);
        }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public bool IsTabTransitionEnabled
        {
            get { return (bool)GetValue(IsTabTransitionEnabledProperty); }
            set { SetValue(IsTabTransitionEnabledProperty, value); }
        }

        public bool IsSwipeEnabled
        {
            get { return (bool)GetValue(IsSwipeEnabledProperty); }
            set { SetValue(IsSwipeEnabledProperty, value); }
        }

        public double TabStripHeight
        {
            get { return (double)GetValue(TabStripHeightProperty); }
            set { SetValue(TabStripHeightProperty, value); }
        }

        public Color TabContentBackgroundColor
        {
            get { return (Color)GetValue(TabContentBackgroundColorProperty); }
            set { SetValue(TabContentBackgroundColorProperty, value); }
        }

        public TabStripPlacement TabStripPlacement
        {
            get { return (TabStripPlacement)GetValue(TabStripPlacementProperty); }
            set { SetValue(TabStripPlacementProperty, value); }
        }

        public View TabStripBackgroundView
        {
            get { return (View)GetValue(TabStripBackgroundViewProperty); }
            set { SetValue(TabStripBackgroundViewProperty, value); }
        }

        private void Rebuild()
        {
            stripItems.Children.Clear();
            foreach (var item in TabItems)
            {
                if (item.GestureRecognizers.Count == 0)
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += (s, e) => Tapped(item);
                    item.GestureRecognizers.Add(tap);
                }
                item.HorizontalOptions = LayoutOptions.FillAndExpand;
                stripItems.Children.Add(item);
            }
            Select();
        }

        private void Tapped(TabViewItem item)
        {
            int position = TabItems.IndexOf(item);
            item.OnTabTapped(position);
            if (item.Content != null)
            {
                SelectedIndex = position;
            }
        }

        private void Select()
        {
            for (int i = 0; i < TabItems.Count; i++)
            {
                TabItems[i].IsSelected = i == SelectedIndex;
            }
            contentArea.Content = SelectedIndex < TabItems.Count ? TabItems[SelectedIndex].Content : null;
        }

        private static void SelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var tabView = (TabView)bindable;
            tabView.Select();
            tabView.SelectionChanged?.Invoke(tabView, new TabSelectionChangedEventArgs { NewPosition = (int)newValue, OldPosition = (int)oldValue });
        }

        private static void Arrange(BindableObject bindable, object oldValue, object newValue)
        {
            var tabView = (TabView)bindable;
            var layout = (StackLayout)tabView.Content;
            layout.Children.Clear();
            if (tabView.TabStripPlacement == TabStripPlacement.Top)
            {
                layout.Children.Add(tabView.strip);
                layout.Children.Add(tabView.contentArea);
            }
            else
            {
                layout.Children.Add(tabView.contentArea);
                layout.Children.Add(tabView.strip);
            }
            tabView.strip.HeightRequest = tabView.TabStripHeight;
            tabView.contentArea.BackgroundColor = tabView.TabContentBackgroundColor;
        }

        // The background view lies under the strip's items.
        private static void BackgroundViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var strip = ((TabView)bindable).strip;
            if (oldValue != null)
            {
                strip.Children.Remove((View)oldValue);
            }
            if (newValue != null)
            {
                strip.Children.Insert(0, (View)newValue);
            }
        }
    }
}
