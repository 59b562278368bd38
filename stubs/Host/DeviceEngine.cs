// The device: runs an activity as Android does, waits for the app to settle, shows the screen as text and does one
// action at a time (tap, type, pick, back, menu, answer, push, wait, quit). The Host program and the tests use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Content;
using Activity = Android.App.Activity;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace DeviceHost
{
    public class DeviceEngine
    {
        static readonly DeviceLog log = new DeviceLog();

        readonly List<object> targets = new List<object>();
        readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        List<Page> shown = new List<Page>();
        FlyoutPage menu;
        int logMark;

        static DeviceEngine()
        {
            System.Diagnostics.Trace.Listeners.Add(log);
        }

        public DeviceEngine()
        {
            HttpRedirect.Install();
        }

        public Activity Activity { get; private set; }

        // The last screen shown.
        public string Text { get; private set; }

        // How long Settle waits at most, and how long the app must stay quiet to count as settled.
        public TimeSpan SettleLimit { get; set; } = TimeSpan.FromSeconds(10);
        public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(150);

        // The device's language; each start begins in it, as a new process does, whatever the last run chose.
        public CultureInfo Language { get; set; } = CultureInfo.CurrentUICulture;

        // Creates the activity and calls its OnCreate with the launch intent on the main thread, then shows the screen.
        public string Start(Type activityType, Intent intent = null)
        {
            logMark = log.Count;
            // The new launch runs on the main thread of this same process, so static state from
            // the last run stays, unlike a new Android process; only the culture, pending dialogs,
            // popups and the shown pages are reset here before OnCreate.
            MainLooper.Send(() =>
            {
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = Language;
                Dialogs.Pending.Clear();
                PopupNavigation.Instance.PopAllAsync(false);
                // The old app's pages go away with it, as when Android ends the process.
                foreach (var page in Enumerable.Reverse(shown))
                {
                    page.SendDisappearing();
                }
                shown = new List<Page>();
                Activity = (Activity)Activator.CreateInstance(activityType);
                Activity.Intent = intent ?? new Intent();
                Activity.Create(null);
            });
            Settle();
            return Render();
        }

        // Waits until the main thread has nothing to do and no request is in flight, with the shown pages enabled
        // and told they appear.
        public void Settle()
        {
            var end = DateTime.UtcNow + SettleLimit;
            var quietSince = DateTime.UtcNow;
            // A real device has no such wait. The loop gives up without an error once SettleLimit
            // has passed, even if the app is still busy, and each pass in which pages come or go
            // starts the quiet time again.
            while (DateTime.UtcNow < end)
            {
                Thread.Sleep(10);
                if (!MainLooper.IsIdle || HttpRedirect.InFlight > 0)
                {
                    quietSince = DateTime.UtcNow;
                    continue;
                }
                if (DateTime.UtcNow - quietSince < Quiet)
                {
                    continue;
                }
                bool changed = false;
                MainLooper.Send(() => changed = ShowPages());
                if (!changed)
                {
                    return;
                }
                quietSince = DateTime.UtcNow;
            }
        }

        // Does one action and returns the screen after it; null for quit. A wrong action throws ArgumentException.
        public string Do(string action)
        {
            var words = action.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string Rest(int from) => string.Join(" ", words.Skip(from));
            logMark = log.Count;
            switch (words.FirstOrDefault())
            {
                case "tap":
                    var tapped = Target(words);
                    // Taps and most other actions are posted rather than sent, so the work they
                    // start is still on the main thread when Settle begins waiting.
                    MainLooper.Post(() => Tap(tapped));
                    break;
                case "type":
                    var input = Target(words) as InputView ?? throw new ArgumentException("not a text field: " + words[1]);
                    var text = Rest(2);
                    MainLooper.Post(() =>
                    {
                        // Unlike typing on a keyboard, the whole text replaces the field's text in
                        // one change, and Completed (or the search button) follows at once, as if
                        // return had been pressed.
                        input.Text = text;
                        (input as Entry)?.SendCompleted();
                        (input as Editor)?.SendCompleted();
                        (input as SearchBar)?.OnSearchButtonPressed();
                    });
                    break;
                case "pick":
                    var pickable = Target(words);
                    if (pickable is Picker picker && int.TryParse(Rest(2), out var index))
                    {
                        // The value is set directly, and no picker dialog opens as it would on a
                        // device.
                        MainLooper.Post(() => picker.SelectedIndex = index);
                    }
                    else if (pickable is DatePicker datePicker && DateTime.TryParseExact(Rest(2), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                    {
                        MainLooper.Post(() => datePicker.Date = date);
                    }
                    else
                    {
                        throw new ArgumentException("pick N index (picker) or pick N yyyy-MM-dd (date picker)");
                    }
                    break;
                case "back":
                    MainLooper.Post(() => Activity.OnBackPressed());
                    break;
                case "menu":
                    var flyout = menu ?? throw new ArgumentException("no menu on this screen");
                    MainLooper.Post(() => flyout.IsPresented = !flyout.IsPresented);
                    break;
                case "answer":
                    var answer = Rest(1);
                    MainLooper.Send(() => Answer(answer));
                    break;
                case "push":
                    var intent = new Intent();
                    intent.PutExtra("TargetPage", words.ElementAtOrDefault(1));
                    for (int i = 2; i < words.Length && i <= 6; i++)
                    {
                        intent.PutExtra("Param" + (i - 1), words[i]);
                    }
                    MainLooper.Post(() => Activity.NewIntent(intent));
                    break;
                case "wait":
                    if (!double.TryParse(Rest(1), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    {
                        throw new ArgumentException("wait S (seconds)");
                    }
                    // Only this thread sleeps, so the main thread and requests go on in the
                    // meantime, and Settle runs afterwards as for any other action.
                    Thread.Sleep(TimeSpan.FromSeconds(seconds));
                    break;
                case "quit":
                    return null;
                default:
                    throw new ArgumentException("actions: tap N, type N text, pick N index, back, menu, answer accept|cancel|<choice>|<text>, push TargetPage [Param1..Param5], wait S, quit");
            }
            Settle();
            return Render();
        }

        // The number of the first numbered thing on the last screen whose line holds the text; 0 when none.
        public int Find(string text)
        {
            foreach (var line in Text.Split('\n'))
            {
                // A part with no number (a label inside a tappable view) belongs to the last number before it.
                int owner = 0;
                foreach (var part in line.Split(" | "))
                {
                    var at = part.IndexOf('[');
                    var close = part.IndexOf("] ", StringComparison.Ordinal);
                    if (at >= 0 && close > at && part.Contains(text) && int.TryParse(part.Substring(at + 1, close - at - 1), out var number))
                    {
                        return number;
                    }
                    var last = part.LastIndexOf('[');
                    if (last >= 0 && part.IndexOf("] ", last, StringComparison.Ordinal) > last && int.TryParse(part.Substring(last + 1, part.IndexOf("] ", last, StringComparison.Ordinal) - last - 1), out var inner))
                    {
                        owner = inner;
                    }
                    else if (owner > 0 && part.Contains(text))
                    {
                        return owner;
                    }
                }
            }
            return 0;
        }

        object Target(string[] words)
        {
            if (words.Length < 2 || !int.TryParse(words[1], out var number) || number < 1 || number > targets.Count)
            {
                throw new ArgumentException("no such number on the screen: " + string.Join(" ", words));
            }
            return targets[number - 1];
        }

        static void Tap(object target)
        {
            switch (target)
            {
                case Button button:
                    if (button.IsEnabled)
                    {
                        button.SendClicked();
                    }
                    break;
                case ImageButton imageButton:
                    if (imageButton.IsEnabled)
                    {
                        imageButton.SendClicked();
                    }
                    break;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    break;
                case CheckBox checkBox:
                    checkBox.IsChecked = !checkBox.IsChecked;
                    break;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    break;
                case ListRow row:
                    if (row.List.IsGroupingEnabled)
                    {
                        row.List.NotifyRowTapped(row.Group, row.Index, row.Cell);
                    }
                    else
                    {
                        row.List.NotifyRowTapped(row.Index, row.Cell);
                    }
                    break;
                case ItemRow row:
                    if (row.View.SelectionMode == SelectionMode.Multiple)
                    {
                        var selected = row.View.SelectedItems.ToList();
                        if (!selected.Remove(row.Item))
                        {
                            selected.Add(row.Item);
                        }
                        row.View.UpdateSelectedItems(selected);
                    }
                    else
                    {
                        row.View.SelectedItem = row.Item;
                    }
                    break;
                case Tab tab:
                    if (tab.Container is TabbedPage tabbed)
                    {
                        tabbed.CurrentPage = tab.Page;
                    }
                    else
                    {
                        ((CarouselPage)tab.Container).CurrentPage = (ContentPage)tab.Page;
                    }
                    break;
                case PopupPage popup:
                    popup.SendBackgroundClick();
                    break;
                case View view:
                    if (view.IsEnabled)
                    {
                        // One tap here fires every tap recognizer of the view, whatever its
                        // NumberOfTapsRequired, whereas a real single touch fires only those that
                        // need one tap.
                        foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        {
                            recognizer.SendTapped(view);
                        }
                    }
                    break;
            }
        }

        static void Answer(string answer)
        {
            var dialog = Dialogs.Pending.LastOrDefault() ?? throw new ArgumentException("no dialog to answer");
            switch (dialog)
            {
                case AlertArguments alert:
                    bool accept = alert.Accept != null && (answer == "accept" || answer == alert.Accept);
                    if (!accept && answer != "cancel" && answer != alert.Cancel)
                    {
                        throw new ArgumentException("answer accept or cancel");
                    }
                    Dialogs.Pending.Remove(dialog);
                    alert.SetResult(accept);
                    break;
                case ActionSheetArguments sheet:
                    var choice = answer == "cancel" ? sheet.Cancel : answer;
                    if (choice == null || !(sheet.Buttons ?? Enumerable.Empty<string>()).Append(sheet.Destruction).Append(sheet.Cancel).Contains(choice))
                    {
                        throw new ArgumentException("answer one of the choices");
                    }
                    Dialogs.Pending.Remove(dialog);
                    sheet.SetResult(choice);
                    break;
                case PromptArguments prompt:
                    Dialogs.Pending.Remove(dialog);
                    prompt.SetResult(answer == "cancel" ? null : answer == "accept" ? prompt.InitialValue ?? "" : answer);
                    break;
            }
        }

        // The pages on the screen (top modal or MainPage with their current children, popups) are enabled; those
        // that left get SendDisappearing, those that came SendAppearing. True when anything changed.
        bool ShowPages()
        {
            var app = Application.Current;
            var now = new List<Page>();
            if (app?.MainPage != null)
            {
                Collect(app.NavigationProxy.ModalStack.LastOrDefault() ?? app.MainPage, now);
            }
            bool changed = false;
            foreach (var page in now.Concat(PopupNavigation.Instance.PopupStack))
            {
                if (!page.IsPlatformEnabled)
                {
                    // On a device the renderers enable the pages, and Appearing follows the
                    // display of a page; here both happen only inside Settle, once the app has
                    // stayed quiet for the Quiet time.
                    page.IsPlatformEnabled = true;
                    changed = true;
                }
            }
            foreach (var page in Enumerable.Reverse(shown).Where(p => !now.Contains(p)).ToList())
            {
                page.SendDisappearing();
                changed = true;
            }
            foreach (var page in now.Where(p => !shown.Contains(p)).ToList())
            {
                page.SendAppearing();
                changed = true;
            }
            shown = now;
            return changed;
        }

        static void Collect(Page page, List<Page> pages)
        {
            if (page == null)
            {
                return;
            }
            pages.Add(page);
            if (page is FlyoutPage flyout)
            {
                Collect(flyout.Flyout, pages);
                Collect(flyout.Detail, pages);
            }
            else if (page is IPageContainer<Page> container)
            {
                Collect(container.CurrentPage, pages);
            }
        }

        // The screen as text: a pending dialog, else the top popup, modal page or MainPage, with numbers on what can
        // be tapped, typed into or picked; then the device's records since the last action.
        public string Render()
        {
            var lines = new List<string>();
            MainLooper.Send(() => RenderScreen(lines));
            lines.AddRange(log.Since(logMark).Select(line => "device: " + line));
            Text = string.Join("\n", lines);
            return Text;
        }

        void RenderScreen(List<string> lines)
        {
            targets.Clear();
            menu = null;
            var dialog = Dialogs.Pending.LastOrDefault();
            switch (dialog)
            {
                case AlertArguments alert:
                    lines.Add($"== alert: {alert.Title} ==");
                    lines.Add(alert.Message);
                    lines.Add(alert.Accept != null ? $"answer: accept \"{alert.Accept}\" | cancel \"{alert.Cancel}\"" : $"answer: cancel \"{alert.Cancel}\"");
                    return;
                case ActionSheetArguments sheet:
                    lines.Add($"== action sheet: {sheet.Title} ==");
                    lines.Add("answer: " + string.Join(" | ", (sheet.Buttons ?? Enumerable.Empty<string>()).Append(sheet.Destruction).Where(b => b != null).Select(b => $"\"{b}\"")) + $" | cancel \"{sheet.Cancel}\"");
                    return;
                case PromptArguments prompt:
                    lines.Add($"== prompt: {prompt.Title} ==");
                    lines.Add(prompt.Message);
                    lines.Add($"\"{prompt.InitialValue}\" ({prompt.Placeholder})");
                    lines.Add($"answer: <text> | accept \"{prompt.Accept}\" | cancel \"{prompt.Cancel}\"");
                    return;
            }
            var app = Application.Current;
            Page top = PopupNavigation.Instance.PopupStack.LastOrDefault() ?? app?.NavigationProxy.ModalStack.LastOrDefault() ?? app?.MainPage;
            if (top == null)
            {
                lines.Add("(nothing on the screen)");
                return;
            }
            var chain = new List<Page>();
            for (var page = top; page != null; page = page is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail) : (page as IPageContainer<Page>)?.CurrentPage)
            {
                chain.Add(page);
            }
            var leaf = chain.Last();
            menu = chain.OfType<FlyoutPage>().FirstOrDefault();
            lines.Add($"== {leaf.Title} ({leaf.GetType().Name}) ==");
            foreach (var page in chain)
            {
                IEnumerable<Page> children = page is TabbedPage tabbed ? tabbed.Children : page is CarouselPage carousel ? carousel.Children : null;
                if (children != null)
                {
                    var current = ((IPageContainer<Page>)page).CurrentPage;
                    lines.Add("tabs: " + string.Join(" | ", children.ToList().Select(child => $"[{Number(new Tab(page, child))}] {child.Title}{(child == current ? "*" : "")}")));
                }
            }
            foreach (var item in chain.SelectMany(page => page.ToolbarItems))
            {
                lines.Add($"[{Number(item)}] toolbar \"{item.Text}\" {Source(item.IconImageSource)}".TrimEnd());
            }
            var titleView = NavigationPage.GetTitleView(leaf);
            if (titleView != null)
            {
                Walk(titleView, lines);
            }
            if (top is PopupPage popup)
            {
                lines.Add($"[{Number(popup)}] (outside the popup)");
            }
            // There is no screen size, so the whole page is written out, including what would lie
            // beyond the edge or below the scroll position on a device.
            if (leaf is ContentPage content && content.Content != null)
            {
                Walk(content.Content, lines);
            }
        }

        int Number(object target)
        {
            targets.Add(target);
            return targets.Count;
        }

        void Walk(Element element, List<string> sink)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            if (element is View view && !(view is Button) && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            {
                int number = Number(view);
                var inner = new List<string>();
                Show(view, inner);
                sink.Add($"[{number}] tap: {string.Join(" | ", inner)}");
                return;
            }
            Show(element, sink);
        }

        void Show(Element element, List<string> sink)
        {
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(span => span.Text)) : label.Text;
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        sink.Add(OneLine(text));
                    }
                    return;
                case Button button:
                    sink.Add($"[{Number(button)}] button \"{OneLine(button.Text)}\" {Source(button.ImageSource)}{(button.IsEnabled ? "" : " (disabled)")}".TrimEnd());
                    return;
                case ImageButton imageButton:
                    sink.Add($"[{Number(imageButton)}] button {Source(imageButton.Source)}{(imageButton.IsEnabled ? "" : " (disabled)")}");
                    return;
                case Entry entry:
                    sink.Add($"[{Number(entry)}] entry \"{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}\" ({entry.Placeholder})");
                    return;
                case Editor editor:
                    sink.Add($"[{Number(editor)}] editor \"{editor.Text}\" ({editor.Placeholder})");
                    return;
                case SearchBar searchBar:
                    sink.Add($"[{Number(searchBar)}] search \"{searchBar.Text}\" ({searchBar.Placeholder})");
                    return;
                case Picker picker:
                    sink.Add($"[{Number(picker)}] picker \"{picker.Title}\" [{string.Join(", ", picker.Items.Select((item, i) => i == picker.SelectedIndex ? ">" + item + "<" : item))}]");
                    return;
                case DatePicker datePicker:
                    sink.Add($"[{Number(datePicker)}] date {datePicker.Date:yyyy-MM-dd}");
                    return;
                case Switch toggle:
                    sink.Add($"[{Number(toggle)}] switch {(toggle.IsToggled ? "on" : "off")}");
                    return;
                case CheckBox checkBox:
                    sink.Add($"[{Number(checkBox)}] checkbox {(checkBox.IsChecked ? "on" : "off")}");
                    return;
                case WebView web:
                    sink.Add("web " + (web.Source as UrlWebViewSource)?.Url);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        sink.Add("(loading)");
                    }
                    return;
                case ListView list:
                    ShowList(list, sink);
                    return;
                case ItemsView items:
                    ShowItems(items, sink);
                    return;
            }
            if (element.GetType().GetProperty("Source")?.GetValue(element) is ImageSource image)
            {
                sink.Add("image " + Source(image));
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Walk(child, sink);
            }
        }

        void ShowList(ListView list, List<string> sink)
        {
            if (list.HeaderElement != null)
            {
                Walk(list.HeaderElement, sink);
            }
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (int g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    if (group.HeaderContent != null)
                    {
                        sink.Add("# " + string.Join(" | ", CellTexts(group.HeaderContent)));
                    }
                    for (int i = 0; i < group.Count; i++)
                    {
                        var cell = group[i];
                        sink.Add($"  [{Number(new ListRow(list, g, i, cell))}] row: {string.Join(" | ", CellTexts(cell))}");
                    }
                }
            }
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    var cell = items[i];
                    sink.Add($"  [{Number(new ListRow(list, 0, i, cell))}] row: {string.Join(" | ", CellTexts(cell))}");
                }
            }
            if (list.FooterElement != null)
            {
                Walk(list.FooterElement, sink);
            }
        }

        List<string> CellTexts(Cell cell)
        {
            var texts = new List<string>();
            switch (cell)
            {
                case ViewCell viewCell:
                    if (viewCell.View != null)
                    {
                        Walk(viewCell.View, texts);
                    }
                    break;
                case ImageCell imageCell:
                    texts.AddRange(new[] { imageCell.Text, imageCell.Detail, "image " + Source(imageCell.ImageSource) });
                    break;
                case TextCell textCell:
                    texts.AddRange(new[] { textCell.Text, textCell.Detail });
                    break;
                case SwitchCell switchCell:
                    texts.AddRange(new[] { switchCell.Text, switchCell.On ? "on" : "off" });
                    break;
                case EntryCell entryCell:
                    texts.AddRange(new[] { entryCell.Label, $"\"{entryCell.Text}\"" });
                    break;
            }
            texts.RemoveAll(string.IsNullOrWhiteSpace);
            return texts;
        }

        // CollectionView / CarouselView rows: the item template (or its selector's choice) with the item as
        // BindingContext, made once per item and kept while the item is in the list.
        void ShowItems(ItemsView items, List<string> sink)
        {
            if (items is StructuredItemsView structured)
            {
                ShowHeader(structured.Header, sink);
            }
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            // A device builds views only for the rows in sight and reuses them while scrolling.
            // Here each item gets its own view, kept until the item leaves the source, so a row's
            // bindings and state last as long as the item does.
            var views = itemViews.GetOrCreateValue(items);
            var grouped = items is GroupableItemsView groupable && groupable.IsGrouped;
            var present = grouped ? source.Cast<IEnumerable>().SelectMany(group => new[] { group }.Concat(group.Cast<object>())).ToList() : source;
            foreach (var gone in views.Keys.Except(present).ToList())
            {
                items.RemoveLogicalChild(views[gone]);
                views.Remove(gone);
            }
            if (source.Count == 0)
            {
                ShowHeader(items.EmptyView, sink);
            }
            foreach (var entry in source)
            {
                if (grouped)
                {
                    var header = ItemView(items, views, entry, ((GroupableItemsView)items).GroupHeaderTemplate);
                    sink.Add("# " + (header != null ? string.Join(" | ", Texts(header)) : entry.ToString()));
                    foreach (var item in (IEnumerable)entry)
                    {
                        ShowItem(items, views, item, sink);
                    }
                }
                else
                {
                    ShowItem(items, views, entry, sink);
                }
            }
            if (items is StructuredItemsView withFooter)
            {
                ShowHeader(withFooter.Footer, sink);
            }
        }

        void ShowItem(ItemsView items, Dictionary<object, View> views, object item, List<string> sink)
        {
            var view = ItemView(items, views, item, items.ItemTemplate);
            var text = view != null ? string.Join(" | ", Texts(view)) : item.ToString();
            if (items is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
            {
                bool selected = selectable.SelectedItem == item || (selectable.SelectedItems?.Contains(item) ?? false);
                sink.Add($"  [{Number(new ItemRow(selectable, item))}] row{(selected ? "*" : "")}: {text}");
            }
            else
            {
                bool current = items is Xamarin.Forms.CarouselView carousel && Equals(carousel.ItemsSource.Cast<object>().ElementAtOrDefault(carousel.Position), item);
                sink.Add($"  {(current ? ">" : "-")} {text}");
            }
        }

        static View ItemView(ItemsView items, Dictionary<object, View> views, object item, DataTemplate template)
        {
            if (template == null)
            {
                return null;
            }
            if (!views.TryGetValue(item, out var view))
            {
                view = (View)(template is DataTemplateSelector selector ? selector.SelectTemplate(item, items) : template).CreateContent();
                view.BindingContext = item;
                items.AddLogicalChild(view);
                views[item] = view;
            }
            return view;
        }

        void ShowHeader(object header, List<string> sink)
        {
            if (header is View view)
            {
                Walk(view, sink);
            }
            else if (header is string text)
            {
                sink.Add(text);
            }
        }

        List<string> Texts(View view)
        {
            var texts = new List<string>();
            Walk(view, texts);
            return texts;
        }

        static string OneLine(string text) => text?.Replace("\r", "").Replace('\n', ' ').Trim();

        static string Source(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return "glyph " + font.Glyph;
                case null:
                    return "";
                default:
                    return source.GetType().Name;
            }
        }

        class ListRow
        {
            public ListRow(ListView list, int group, int index, Cell cell)
            {
                List = list;
                Group = group;
                Index = index;
                Cell = cell;
            }

            public ListView List { get; }
            public int Group { get; }
            public int Index { get; }
            public Cell Cell { get; }
        }

        class ItemRow
        {
            public ItemRow(SelectableItemsView view, object item)
            {
                View = view;
                Item = item;
            }

            public SelectableItemsView View { get; }
            public object Item { get; }
        }

        class Tab
        {
            public Tab(Page container, Page page)
            {
                Container = container;
                Page = page;
            }

            public Page Container { get; }
            public Page Page { get; }
        }

        // Collects the lines recorded under the Trace category "device".
        class DeviceLog : System.Diagnostics.TraceListener
        {
            readonly List<string> lines = new List<string>();

            public int Count
            {
                get
                {
                    lock (lines)
                    {
                        return lines.Count;
                    }
                }
            }

            public List<string> Since(int mark)
            {
                lock (lines)
                {
                    return lines.Skip(mark).ToList();
                }
            }

            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
            }

            public override void WriteLine(string message, string category)
            {
                // Only records under the category "device" are kept; all other trace output, with
                // or without a category, is dropped.
                if (category == "device")
                {
                    lock (lines)
                    {
                        lines.Add(message);
                    }
                }
            }
        }
    }
}
