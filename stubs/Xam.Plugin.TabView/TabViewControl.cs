// Stand-in for the Xam.Plugin.TabView package: TabViewControl, a row of tab headers over the selected tab's content.
// Each header is a button; tapping it raises PositionChanging (which may cancel) and shows that tab's content.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xam.Plugin.TabView
{
    public class TabItem : BindableObject
    {
        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(TabItem));

        public static readonly BindableProperty HeaderSelectionUnderlineWidthProperty =
            BindableProperty.Create(nameof(HeaderSelectionUnderlineWidth), typeof(double), typeof(TabItem), 0d);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(TabItem));

        public TabItem()
        {
        }

        public TabItem(string headerText, View content)
        {
            HeaderText = headerText;
            Content = content;
        }

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public double HeaderSelectionUnderlineWidth
        {
            get { return (double)GetValue(HeaderSelectionUnderlineWidthProperty); }
            set { SetValue(HeaderSelectionUnderlineWidthProperty, value); }
        }

        public View Content
        {
            get { return (View)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
    }

    public class PositionChangingEventArgs : EventArgs
    {
        public bool Canceled { get; set; }

        public int NewPosition { get; set; }

        public int OldPosition { get; set; }
    }

    public class TabViewControl : ContentView
    {
        public static readonly BindableProperty HeaderBackgroundColorProperty =
            BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(TabViewControl), Color.Default, propertyChanged: Refresh);

        public static readonly BindableProperty HeaderSelectionUnderlineColorProperty =
            BindableProperty.Create(nameof(HeaderSelectionUnderlineColor), typeof(Color), typeof(TabViewControl), Color.Default, propertyChanged: Refresh);

        public static readonly BindableProperty HeaderTabTextColorProperty =
            BindableProperty.Create(nameof(HeaderTabTextColor), typeof(Color), typeof(TabViewControl), Color.Default, propertyChanged: Refresh);

        public static readonly BindableProperty HeaderTabTextFontAttributesProperty =
            BindableProperty.Create(nameof(HeaderTabTextFontAttributes), typeof(FontAttributes), typeof(TabViewControl), FontAttributes.None, propertyChanged: Refresh);

        public static readonly BindableProperty HeaderTabTextFontFamilyProperty =
            BindableProperty.Create(nameof(HeaderTabTextFontFamily), typeof(string), typeof(TabViewControl), propertyChanged: Refresh);

        public static readonly BindableProperty HeaderTabTextFontSizeProperty =
            BindableProperty.Create(nameof(HeaderTabTextFontSize), typeof(double), typeof(TabViewControl), 14d, propertyChanged: Refresh);

        /// <summary>
        /// Stored only: nothing in this stub swipes, so the value has no effect. The package lets
        /// the user swipe the content to move between tabs when it is true.
        /// </summary>
        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabViewControl), true);

        public static readonly BindableProperty TabHeaderSpacingProperty =
            BindableProperty.Create(nameof(TabHeaderSpacing), typeof(double), typeof(TabViewControl), 0d, propertyChanged: Refresh);

        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(ObservableCollection<TabItem>), typeof(TabViewControl),
                defaultValueCreator: b => new ObservableCollection<TabItem>());

        public static readonly BindableProperty SelectedTabIndexProperty =
            BindableProperty.Create(nameof(SelectedTabIndex), typeof(int), typeof(TabViewControl), 0, propertyChanged: Refresh);

        private readonly StackLayout header = new StackLayout { Orientation = StackOrientation.Horizontal };
        private readonly ContentView body = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };

        public TabViewControl()
        {
            Content = new StackLayout { Spacing = 0, Children = { header, body } };
            ItemSource.CollectionChanged += ItemSource_CollectionChanged;
        }

        public event EventHandler<PositionChangingEventArgs> PositionChanging;

        public Color HeaderBackgroundColor
        {
            get { return (Color)GetValue(HeaderBackgroundColorProperty); }
            set { SetValue(HeaderBackgroundColorProperty, value); }
        }

        public Color HeaderSelectionUnderlineColor
        {
            get { return (Color)GetValue(HeaderSelectionUnderlineColorProperty); }
            set { SetValue(HeaderSelectionUnderlineColorProperty, value); }
        }

        public Color HeaderTabTextColor
        {
            get { return (Color)GetValue(HeaderTabTextColorProperty); }
            set { SetValue(HeaderTabTextColorProperty, value); }
        }

        public FontAttributes HeaderTabTextFontAttributes
        {
            get { return (FontAttributes)GetValue(HeaderTabTextFontAttributesProperty); }
            set { SetValue(HeaderTabTextFontAttributesProperty, value); }
        }

        public string HeaderTabTextFontFamily
        {
            get { return (string)GetValue(HeaderTabTextFontFamilyProperty); }
            set { SetValue(HeaderTabTextFontFamilyProperty, value); }
        }

        public double HeaderTabTextFontSize
        {
            get { return (double)GetValue(HeaderTabTextFontSizeProperty); }
            set { SetValue(HeaderTabTextFontSizeProperty, value); }
        }

        public bool IsSwipeEnabled
        {
            get { return (bool)GetValue(IsSwipeEnabledProperty); }
            set { SetValue(IsSwipeEnabledProperty, value); }
        }

        public double TabHeaderSpacing
        {
            get { return (double)GetValue(TabHeaderSpacingProperty); }
            set { SetValue(TabHeaderSpacingProperty, value); }
        }

        public ObservableCollection<TabItem> ItemSource
        {
            get { return (ObservableCollection<TabItem>)GetValue(ItemSourceProperty); }
            set { SetValue(ItemSourceProperty, value); }
        }

        public int SelectedTabIndex
        {
            get { return (int)GetValue(SelectedTabIndexProperty); }
            set { SetValue(SelectedTabIndexProperty, value); }
        }

        public void AddTab(TabItem tab)
        {
            ItemSource.Add(tab);
        }

        private void SetPosition(int position)
        {
            var args = new PositionChangingEventArgs { NewPosition = position, OldPosition = SelectedTabIndex };
            PositionChanging?.Invoke(this, args);
            if (!args.Canceled)
            {
                SelectedTabIndex = position;
            }
        }

        private void ItemSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (TabItem item in e.NewItems)
                {
                    item.PropertyChanged += (s, a) => Rebuild();
                }
            }
            Rebuild();
        }

        private static void Refresh(BindableObject bindable, object oldValue, object newValue)
        {
            ((TabViewControl)bindable).Rebuild();
        }

        private void Rebuild()
        {
            header.Children.Clear();
            header.Spacing = TabHeaderSpacing;
            header.BackgroundColor = HeaderBackgroundColor;
            for (int i = 0; i < ItemSource.Count; i++)
            {
                int position = i;
                // The selected header is marked only by taking HeaderSelectionUnderlineColor as
                // its text color. This stub draws no underline and ignores each tab's
                // HeaderSelectionUnderlineWidth, whereas the package draws an underline of that
                // color under the selected header.
                var button = new Button
                {
                    Text = ItemSource[i].HeaderText,
                    TextColor = i == SelectedTabIndex ? HeaderSelectionUnderlineColor : HeaderTabTextColor,
                    BackgroundColor = HeaderBackgroundColor,
                    FontAttributes = HeaderTabTextFontAttributes,
                    FontFamily = HeaderTabTextFontFamily,
                    FontSize = HeaderTabTextFontSize,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                button.Clicked += (s, a) => SetPosition(position);
                header.Children.Add(button);
            }
            body.Content = SelectedTabIndex < ItemSource.Count ? ItemSource[SelectedTabIndex].Content : null;
        }
    }
}
