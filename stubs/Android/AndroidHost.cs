// Stand-in for the Android host: the main thread (a queue pumped until the app is idle), timers on a clock that
// `wait` moves, the screen printed as text, and a person's input (tap, type, back, open, answer, scroll, resume, wait).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidHost : SynchronizationContext
    {
        public static AndroidHost Current { get; private set; } = new AndroidHost();

        readonly Queue<Action> _queue = new Queue<Action>();
        readonly List<(DateTime due, TimeSpan interval, Func<bool> callback)> _timers = new List<(DateTime, TimeSpan, Func<bool>)>();
        readonly ConditionalWeakTable<Element, IVisualElementRenderer> _renderers = new ConditionalWeakTable<Element, IVisualElementRenderer>();
        readonly List<(string text, Action action)> _targets = new List<(string, Action)>();
        readonly List<(string name, Element input)> _inputs = new List<(string, Element)>();
        string _lastLabel;
        readonly List<ItemsView> _lists = new List<ItemsView>();
        int _tabsFrom;
        CheckBox _checkBox;
        int _pending;
        DateTime _now = DateTime.Now;
        object _dialog;

        public global::Android.App.Activity Activity { get; private set; }
        public Application Application { get; private set; }
        public List<string> Messages { get; } = new List<string>();
        public DateTime Now => _now;

        // Launches the activity marked MainLauncher in the given assembly, as Android does.
        public static AndroidHost Launch(Assembly head)
        {
            // A launch is a new process: no message subscriber of an earlier run is left.
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(null, null);
            Current = new AndroidHost();
            SetSynchronizationContext(Current);
            var type = head.GetTypes().First(t => t.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true);
            var activity = (global::Android.App.Activity)System.Activator.CreateInstance(type);
            Current.Activity = activity;
            activity.PerformCreate(new global::Android.OS.Bundle());
            activity.PerformResume();
            Current.Settle();
            return Current;
        }

        public void Load(Application application)
        {
            Application = application;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => Show(a, "[alert] " + a.Title + ": " + a.Message));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => Show(a, "[sheet] " + a.Title));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (p, a) => Show(a, "[prompt] " + a.Title + ": " + a.Message));
            Post(() => ShowPage(CurrentPage()));
        }

        void Show(object dialog, string text)
        {
            _dialog = dialog;
            Log(text);
        }

        public void Log(string message)
        {
            lock (Messages) Messages.Add(message);
        }

        public void Post(Action action)
        {
            lock (_queue) _queue.Enqueue(action);
        }

        /// <summary>
        /// Unlike SynchronizationContext, whose Post hands the callback to the thread pool, this
        /// queues it for Settle. A continuation that resumes on this context therefore runs only
        /// while Settle pumps, on the thread that calls it.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => d(state);
        /// <summary>
        /// The base class does nothing on these calls; here the count lets Settle keep pumping
        /// while an async void method started under this context, such as an async OnAppearing, has
        /// not finished.
        /// </summary>
        public override void OperationStarted() => Interlocked.Increment(ref _pending);
        public override void OperationCompleted() => Interlocked.Decrement(ref _pending);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (_timers) _timers.Add((_now + interval, interval, callback));
        }

        // Runs the main thread until the app has nothing left to do, or waits for a person (a dialog).
        public void Settle(int timeoutMs = 20000)
        {
            var previous = SynchronizationContext.Current;
            SetSynchronizationContext(this);
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            var idleSince = DateTime.MaxValue;
            while (DateTime.UtcNow < deadline)
            {
                Action next = null;
                lock (_queue) if (_queue.Count > 0) next = _queue.Dequeue();
                if (next != null)
                {
                    next();
                    idleSince = DateTime.MaxValue;
                    continue;
                }
                // Unlike Android's main thread, which never stops, this loop ends at the deadline
                // (20 s by default) or once the queue has stayed empty for over 30 ms of real
                // time. That idle end applies while nothing async void is pending, a dialog is up,
                // or a device waits on a person. Each action run restarts the idle count.
                if (_pending <= 0 || _dialog != null || Waiting != null)
                {
                    if (idleSince == DateTime.MaxValue) idleSince = DateTime.UtcNow;
                    else if ((DateTime.UtcNow - idleSince).TotalMilliseconds > 30) break;
                }
                Thread.Sleep(2);
            }
            SetSynchronizationContext(previous);
        }

        public void Wait(TimeSpan time)
        {
            // Timers fire only here, not on real time. For a 60 s timer whose callback returns
            // true, `wait 150` runs it with the clock at +60 and then +120, settling each run
            // before the next. It leaves the timer due at +180 and ends with the clock at +150.
            var end = _now + time;
            while (true)
            {
                (DateTime due, TimeSpan interval, Func<bool> callback) timer;
                lock (_timers)
                {
                    timer = _timers.Where(t => t.due <= end).OrderBy(t => t.due).FirstOrDefault();
                    if (timer.callback == null) break;
                    _timers.Remove(timer);
                }
                _now = timer.due;
                Post(() =>
                {
                    if (timer.callback())
                        StartTimer(timer.interval, timer.callback);
                });
                Settle();
            }
            _now = end;
        }

        public Page CurrentPage()
        {
            var main = Application?.MainPage;
            if (main == null) return null;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null) return Top(modal);
            return Top(main);
        }

        static Page Top(Page page)
        {
            if (page is Shell shell)
            {
                var content = shell.CurrentItem?.CurrentItem?.CurrentItem;
                if (shell.CurrentItem?.CurrentItem?.Navigation.NavigationStack.Count > 1)
                    return shell.CurrentItem.CurrentItem.Navigation.NavigationStack.Last();
                return content == null ? null : ((IShellContentController)content).GetOrCreateContent();
            }
            if (page is NavigationPage nav) return Top(nav.CurrentPage);
            if (page is TabbedPage tabs) return Top(tabs.CurrentPage);
            return page;
        }

        Page _shown;

        static readonly PropertyInfo PlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        void ShowPage(Page page)
        {
            // A page on screen has its platform, as a renderer gives it: its dialogs then go out at once.
            if (Application?.MainPage != null) PlatformEnabled.SetValue(Application.MainPage, true);
            if (page != null) PlatformEnabled.SetValue(page, true);
            if (page == _shown) return;
            _shown?.SendDisappearing();
            _shown = page;
            page?.SendAppearing();
        }

        // Prints the current screen: the page title, then the visible texts, entries, buttons, list items and tabs.
        public string Screen()
        {
            Post(() => ShowPage(CurrentPage()));
            Settle();
            // A page that came on screen meanwhile appears too.
            for (var i = 0; i < 5 && CurrentPage() != _shown; i++)
            {
                Post(() => ShowPage(CurrentPage()));
                Settle();
            }
            var page = CurrentPage();
            _targets.Clear();
            _inputs.Clear();
            _lists.Clear();
            _lastLabel = null;
            var sb = new StringBuilder();
            sb.AppendLine("== " + page?.Title);
            if (page != null) Walk(page, sb, null);
            _tabsFrom = _targets.Count;
            if (Application.MainPage is Shell shell && page != null && shell.Navigation.ModalStack.Count == 0)
                foreach (var item in shell.Items)
                    foreach (var section in item.Items.Where(s => s.IsVisible && s.Items.Any(c => c.IsVisible)))
                    {
                        var s = section;
                        sb.AppendLine("[tab] " + section.Title + (shell.CurrentItem?.CurrentItem == section ? " *" : ""));
                        _targets.Add((section.Title, () => shell.CurrentItem.CurrentItem = s));
                    }
            lock (Messages)
            {
                foreach (var m in Messages) sb.AppendLine(m);
                Messages.Clear();
            }
            return sb.ToString();
        }

        void Renderer(Element element)
        {
            // Unlike Xamarin.Forms on Android, which gives each visual element of a page a
            // renderer, here one is made only for an element that Walk reaches. Nothing inside an
            // invisible element gets one, and an element gets one only when its registered handler
            // is a visual element renderer. GetRenderer gives null otherwise.
            if (_renderers.TryGetValue(element, out _)) return;
            var type = Registrar.Registered.GetHandlerType(element.GetType());
            if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type)) return;
            var renderer = (IVisualElementRenderer)System.Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { Forms.Context }, null);
            renderer.SetElement((VisualElement)element);
            _renderers.Add(element, renderer);
        }

        public IVisualElementRenderer GetRenderer(Element element) => _renderers.TryGetValue(element, out var r) ? r : null;

        void Walk(Element element, StringBuilder sb, Action tap)
        {
            if (element is VisualElement ve && !ve.IsVisible) return;
            Renderer(element);
            if (element is View view)
            {
                var gesture = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (gesture != null) tap = () => gesture.SendTapped(view);
            }
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        _lastLabel = text;
                        sb.AppendLine(text);
                        // A span a person taps, as a link in a text.
                        foreach (var span in label.FormattedText?.Spans ?? Enumerable.Empty<Span>())
                        {
                            var spanTap = span.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                            if (spanTap != null) _targets.Add((span.Text, () => spanTap.Command?.Execute(spanTap.CommandParameter)));
                        }
                        // A check box is named by the label after it: "check TEXT" ticks or unticks it.
                        if (_checkBox != null)
                        {
                            var box = _checkBox;
                            _targets.Add(("check " + text, () => box.IsChecked = !box.IsChecked));
                            _checkBox = null;
                        }
                        if (tap != null) _targets.Add((text, tap));
                    }
                    return;
                case Image image when tap != null && image.Source is FontImageSource glyph:
                    // An icon a person taps: named by its glyph's code, as "icon f053".
                    var icon = "icon " + string.Concat(glyph.Glyph.Select(c => ((int)c).ToString("x")));
                    sb.AppendLine("[" + icon + "]");
                    _targets.Add((icon, tap));
                    return;
                case Image described when !string.IsNullOrEmpty(AutomationProperties.GetName(described)):
                    sb.AppendLine("[" + AutomationProperties.GetName(described) + "]");
                    return;
                case ImageButton imageButton:
                    var picture = (imageButton.Source as FileImageSource)?.File;
                    sb.AppendLine("[" + picture + "]");
                    _targets.Add((picture, () => ((IButtonController)imageButton).SendClicked()));
                    return;
                case DatePicker datePicker:
                    sb.AppendLine("[" + _lastLabel + ": " + datePicker.Date.ToString("dd-MM-yyyy") + "]");
                    _inputs.Add((_lastLabel, datePicker));
                    return;
                case TimePicker timePicker:
                    sb.AppendLine("[" + _lastLabel + ": " + timePicker.Time.ToString(@"hh\:mm") + "]");
                    _inputs.Add((_lastLabel, timePicker));
                    return;
                case CheckBox checkBox:
                    sb.AppendLine(checkBox.IsChecked ? "[x]" : "[ ]");
                    _checkBox = checkBox;
                    return;
                case Button button:
                    sb.AppendLine("[" + button.Text + "]");
                    _targets.Add((button.Text, () => ((IButtonController)button).SendClicked()));
                    return;
                case InputView input:
                    // An entry is named by its x:Name, its placeholder, or else the label above it.
                    var name = input.StyleId ?? Placeholder(input) ?? _lastLabel;
                    sb.AppendLine("[" + name + ": " + input.GetValue(input is Entry ? Entry.TextProperty : Editor.TextProperty) + "]");
                    _inputs.Add((name, input));
                    return;
                case ListView list:
                    WalkItems(list, list.ItemsSource, list.IsGroupingEnabled, list.ItemTemplate, list.GroupHeaderTemplate, sb,
                        (item, cell, g, i) => () => list.NotifyRowTapped(g, i, cell));
                    return;
                case ItemsView items:
                    _lists.Add(items);
                    var grouped = items is GroupableItemsView gv && gv.IsGrouped;
                    var header = (items as GroupableItemsView)?.GroupHeaderTemplate;
                    if (items.ItemsSource == null || !items.ItemsSource.Cast<object>().Any())
                    {
                        if (items.EmptyView is string empty) sb.AppendLine(empty);
                        else if (items.EmptyView is Element e) Walk(e, sb, tap);
                        return;
                    }
                    WalkItems(items, items.ItemsSource, grouped, items.ItemTemplate, header, sb,
                        (item, cell, g, i) => items is SelectableItemsView sel ? () => sel.SelectedItem = item : (Action)null);
                    if (items is StructuredItemsView structured && structured.Footer is View footer)
                    {
                        if (footer.Parent == null) footer.Parent = items;
                        Walk(footer, sb, null);
                    }
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, sb, tap);
        }

        void WalkItems(Element owner, System.Collections.IEnumerable source, bool grouped, DataTemplate template, DataTemplate header,
            StringBuilder sb, Func<object, Cell, int, int, Action> tapFor)
        {
            if (source == null) return;
            var g = 0;
            foreach (var group in grouped ? source.Cast<object>() : new object[] { source })
            {
                if (grouped && header != null) WalkItem(owner, header, group, sb, null);
                var i = 0;
                foreach (var item in (System.Collections.IEnumerable)group)
                {
                    WalkItem(owner, template, item, sb, null, (cell) => tapFor(item, cell, g, i));
                    i++;
                }
                g++;
            }
        }

        void WalkItem(Element owner, DataTemplate template, object item, StringBuilder sb, Action tap, Func<Cell, Action> tapFor = null)
        {
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, owner);
            var content = template?.CreateContent() as Element;
            if (content == null)
            {
                sb.AppendLine(item?.ToString());
                return;
            }
            content.BindingContext = item;
            content.Parent = owner;
            var cell = content as Cell;
            tap = tapFor?.Invoke(cell) ?? tap;
            if (content is ViewCell vc) Walk(vc.View, sb, tap);
            else if (content is TextCell tc)
            {
                sb.AppendLine(tc.Text);
                if (tap != null) _targets.Add((tc.Text, tap));
            }
            else Walk(content, sb, tap);
        }

        // A person's input; returns the screen after it.
        public string Run(string line)
        {
            line = line.Trim();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var arg = space < 0 ? "" : line.Substring(space + 1);
            SetSynchronizationContext(this);
            if (_targets.Count == 0 && _inputs.Count == 0) Screen();
            switch (verb)
            {
                case "tap":
                    // The page's elements come before the tabs; "tab NAME" names a tab alone.
                    var tabs = _targets.Skip(_tabsFrom).ToList();
                    var target = arg.StartsWith("tab ") ? tabs.FirstOrDefault(t => t.text == arg.Substring(4))
                        : _targets.Take(_tabsFrom).LastOrDefault(t => t.text != null && t.text.Trim() == arg.Trim());
                    if (target.action == null) target = tabs.FirstOrDefault(t => t.text == arg);
                    if (target.action == null) return "no element '" + arg + "' on screen\n" + Screen();
                    Post(target.action);
                    break;
                case "type":
                    var field = _inputs.Where(i => i.name != null && arg.StartsWith(i.name + " ")).OrderByDescending(i => i.name.Length).FirstOrDefault();
                    if (field.input == null) return "no entry in '" + arg + "'\n" + Screen();
                    var value = arg.Substring(field.name.Length + 1);
                    Post(() =>
                    {
                        if (field.input is DatePicker date) date.Date = DateTime.ParseExact(value, "dd-MM-yyyy", null);
                        else if (field.input is TimePicker time) time.Time = TimeSpan.Parse(value);
                        else field.input.SetValue(field.input is Entry ? Entry.TextProperty : Editor.TextProperty, value);
                    });
                    break;
                case "back":
                    Post(async () =>
                    {
                        var main = Application.MainPage;
                        if (main.Navigation.ModalStack.Count > 0) await main.Navigation.PopModalAsync();
                        else if (main is Shell sh && sh.CurrentItem.CurrentItem.Navigation.NavigationStack.Count > 1) await sh.GoToAsync("..");
                        else main.SendBackButtonPressed();
                    });
                    break;
                case "open":
                    Post(async () => await Shell.Current.GoToAsync(arg));
                    break;
                case "answer":
                    var dialog = _dialog;
                    _dialog = null;
                    switch (dialog)
                    {
                        case AlertArguments a: a.SetResult(arg == a.Accept); break;
                        case ActionSheetArguments s: s.SetResult(arg); break;
                        case PromptArguments p: p.SetResult(arg == p.Cancel ? null : arg); break;
                        default: return "no dialog on screen\n" + Screen();
                    }
                    break;
                // A device raises RemainingItemsThresholdReached only as a list scrolls within
                // RemainingItemsThreshold of its end, and never while that threshold is -1, its
                // default. Here each list walked for the last screen raises it once per scroll.
                case "scroll":
                    // Each list on screen scrolls to its end.
                    foreach (var list in _lists.ToList()) Post(list.SendRemainingItemsThresholdReached);
                    break;
                case "resume":
                    // A person leaves the app and comes back to it.
                    Post(() => { Activity.PerformPause(); Activity.PerformResume(); });
                    break;
                case "wait":
                    Wait(TimeSpan.FromSeconds(double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                default:
                    if (!Extra.TryGetValue(verb, out var handler)) return "unknown command '" + verb + "'\n" + Screen();
                    Post(() => handler(arg));
                    break;
            }
            return Screen();
        }

        // What a stand-in of a device waits on a person for (the file picker), as a dialog does.
        public object Waiting { get; set; }

        // Commands that stand-ins of devices add (the camera's `scan`, the file picker's `pick`).
        public static Dictionary<string, Action<string>> Extra { get; } = new Dictionary<string, Action<string>>();

        static string Placeholder(Element e) => (e as Entry)?.Placeholder ?? (e as Editor)?.Placeholder;
    }
}
