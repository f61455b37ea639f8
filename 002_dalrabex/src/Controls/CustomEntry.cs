/*
 * Extends the Forms entry with four bindable colours that styles and bindings can set from XAML.
 * Each defaults to Color.Default. Nothing in this class reads them; they only hold values for
 * whatever draws the entry.
 */
using Xamarin.Forms;

namespace dalrabex.Controls
{
    // An entry drawn on a card: the card's background and border, the accent of its focus line and its leading icon's colour.
    public class CustomEntry : Entry
    {
        /// <summary>
        /// Each property is registered under its CLR name through nameof, so renaming a wrapper
        /// keeps the binding name in step.
        /// </summary>
        public static readonly BindableProperty AccentColorProperty = BindableProperty.Create(nameof(AccentColor), typeof(Color), typeof(CustomEntry), Color.Default);
        public static readonly BindableProperty CardBackgroundColorProperty = BindableProperty.Create(nameof(CardBackgroundColor), typeof(Color), typeof(CustomEntry), Color.Default);
        public static readonly BindableProperty CardBorderColorProperty = BindableProperty.Create(nameof(CardBorderColor), typeof(Color), typeof(CustomEntry), Color.Default);
        public static readonly BindableProperty LeadingIconColorProperty = BindableProperty.Create(nameof(LeadingIconColor), typeof(Color), typeof(CustomEntry), Color.Default);

        /// <summary>
        /// The wrappers go through GetValue and SetValue, so bindings, styles and change
        /// notifications see every write.
        /// </summary>
        public Color AccentColor { get => (Color)GetValue(AccentColorProperty); set => SetValue(AccentColorProperty, value); }
        public Color CardBackgroundColor { get => (Color)GetValue(CardBackgroundColorProperty); set => SetValue(CardBackgroundColorProperty, value); }
        public Color CardBorderColor { get => (Color)GetValue(CardBorderColorProperty); set => SetValue(CardBorderColorProperty, value); }
        public Color LeadingIconColor { get => (Color)GetValue(LeadingIconColorProperty); set => SetValue(LeadingIconColorProperty, value); }
    }
}
