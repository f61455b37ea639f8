// Stand-in for Xamarin.CommunityToolkit: the pieces the app uses, as plain Xamarin.Forms code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Behaviors")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection() { }
        public ObservableRangeCollection(IEnumerable<T> items) : base(items) { }

        /// <summary>
        /// notificationMode is ignored here, and every call raises Reset, even for no items; the
        /// Toolkit raises Add with the added items in Add mode and nothing when none were added.
        /// </summary>
        public void AddRange(IEnumerable<T> items, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            foreach (var item in items) Items.Add(item);
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void ReplaceRange(IEnumerable<T> items)
        {
            Items.Clear();
            AddRange(items);
        }
    }
}

// The app imports these two namespaces and calls none of their members.
namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions { }
}

namespace Xamarin.CommunityToolkit.Animations
{
    public abstract class AnimationBase { }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class ListIsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is IEnumerable e && e.Cast<object>().Any();
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value != null && parameter != null && (Equals(value, parameter) || value.ToString() == parameter.ToString());
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}

namespace Xamarin.CommunityToolkit.Behaviors
{
    // Formats the entry's text with Mask: each UnMaskedCharacter is one typed character, the others are inserted.
    public class MaskedBehavior : Behavior<Entry>
    {
        public string Mask { get; set; }
        public char UnMaskedCharacter { get; set; } = 'X';

        protected override void OnAttachedTo(Entry entry)
        {
            base.OnAttachedTo(entry);
            entry.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(e.NewTextValue)) return;
            var typed = new Queue<char>(e.NewTextValue.Where(c => Mask.IndexOf(c) < 0 || c == UnMaskedCharacter));
            var text = new StringBuilder();
            foreach (var m in Mask)
            {
                if (typed.Count == 0) break;
                text.Append(m == UnMaskedCharacter ? typed.Dequeue() : m);
            }
            if (text.ToString() != e.NewTextValue) ((Entry)sender).Text = text.ToString();
        }
    }

    // Moves the focus on to the next entry when this one is completed.
    public class SetFocusOnEntryCompletedBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty NextElementProperty = BindableProperty.CreateAttached("NextElement", typeof(VisualElement), typeof(SetFocusOnEntryCompletedBehavior), null);

        protected override void OnAttachedTo(Entry entry)
        {
            base.OnAttachedTo(entry);
            entry.Completed += (s, e) => ((VisualElement)entry.GetValue(NextElementProperty))?.Focus();
        }
    }
}

namespace Xamarin.CommunityToolkit.Effects
{
    // Setting Command makes the view tappable: a tap runs Command with CommandParameter.
    public static class TouchEffect
    {
        /// <summary>
        /// Taps come from an added TapGestureRecognizer in this stub, so none of the Toolkit's
        /// pressed states or animations apply.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null,
            propertyChanged: (b, o, n) =>
            {
                if (!(b is View view) || view.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.StyleId == nameof(TouchEffect))) return;
                var tap = new TapGestureRecognizer { StyleId = nameof(TouchEffect) };
                tap.Tapped += (s, e) =>
                {
                    var command = GetCommand(view);
                    var parameter = view.GetValue(CommandParameterProperty);
                    if (command?.CanExecute(parameter) == true) command.Execute(parameter);
                };
                view.GestureRecognizers.Add(tap);
            });
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);
        /// <summary>
        /// This value is stored and has no effect here; in the Toolkit it turns on the platform's
        /// native touch feedback.
        /// </summary>
        public static readonly BindableProperty NativeAnimationProperty = BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject b) => (ICommand)b.GetValue(CommandProperty);
        public static void SetCommand(BindableObject b, ICommand value) => b.SetValue(CommandProperty, value);
        public static object GetCommandParameter(BindableObject b) => b.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(BindableObject b, object value) => b.SetValue(CommandParameterProperty, value);
        public static bool GetNativeAnimation(BindableObject b) => (bool)b.GetValue(NativeAnimationProperty);
        public static void SetNativeAnimation(BindableObject b, bool value) => b.SetValue(NativeAnimationProperty, value);
    }
}
