/*
 * Empty subclasses of PancakeView, Entry, Label and Editor, plus two tappable views. CustomButton
 * turns a tap into its bound command, checking the enabled state and CanExecute first. It rebuilds
 * its label whenever TextButton changes. CustomCombo builds a horizontal image-and-text row bound
 * to its own properties and runs Command with a null parameter on tap.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace dalrabex.CustomControls
{
    // A rounded frame.
    public class CustomFrame : PancakeView
    {
    }

    // A rounded tappable frame: runs TapButtonCommand with TapButtonCommandParameter; TextButton gives it a label.
    public class CustomButton : PancakeView
    {
        /// <summary>
        /// The command and its parameter have no defaults, so an unbound button ignores taps.
        /// </summary>
        public static readonly BindableProperty TapButtonCommandProperty = BindableProperty.Create(nameof(TapButtonCommand), typeof(ICommand), typeof(CustomButton));
        public static readonly BindableProperty TapButtonCommandParameterProperty = BindableProperty.Create(nameof(TapButtonCommandParameter), typeof(object), typeof(CustomButton));
        /// <summary>
        /// Each new TextButton value replaces the whole Content with a fresh white, centred label,
        /// so any content set earlier is lost. No label exists until the property first changes
        /// from null.
        /// </summary>
        public static readonly BindableProperty TextButtonProperty = BindableProperty.Create(nameof(TextButton), typeof(string), typeof(CustomButton),
            propertyChanged: (b, o, n) => ((CustomButton)b).Content = new Label { Text = (string)n, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(10) });

        public ICommand TapButtonCommand { get => (ICommand)GetValue(TapButtonCommandProperty); set => SetValue(TapButtonCommandProperty, value); }
        public object TapButtonCommandParameter { get => GetValue(TapButtonCommandParameterProperty); set => SetValue(TapButtonCommandParameterProperty, value); }
        public string TextButton { get => (string)GetValue(TextButtonProperty); set => SetValue(TextButtonProperty, value); }

        public CustomButton()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                // The tap is ignored when the view is disabled, no command is bound or CanExecute
                // returns false. Comparing to true turns the null from a missing command into
                // false.
                if (IsEnabled && TapButtonCommand?.CanExecute(TapButtonCommandParameter) == true)
                    TapButtonCommand.Execute(TapButtonCommandParameter);
            };
            GestureRecognizers.Add(tap);
        }
    }

    // The entry of the login forms.
    public class LoginEntry : Entry
    {
    }

    public class CustomLabel : Label
    {
    }

    public class CostumEditor : Editor
    {
    }

    // A combo box: shows the chosen option (image and text); a tap runs Command, which offers the options.
    public class CustomCombo : ContentView
    {
        public static readonly BindableProperty FirstImageSourceProperty = BindableProperty.Create(nameof(FirstImageSource), typeof(ImageSource), typeof(CustomCombo));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomCombo));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CustomCombo));

        public ImageSource FirstImageSource { get => (ImageSource)GetValue(FirstImageSourceProperty); set => SetValue(FirstImageSourceProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public CustomCombo()
        {
            // The image is requested at 30 units wide, and the label takes the remaining width.
            var image = new Image { WidthRequest = 30 };
            // With source set to this, the binding reads the combo's own properties rather than
            // the inherited BindingContext, so outer bindings on FirstImageSource and Text flow
            // through.
            image.SetBinding(Image.SourceProperty, new Binding(nameof(FirstImageSource), source: this));
            var label = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { image, label } };
            var tap = new TapGestureRecognizer();
            // Unlike CustomButton, this tap checks neither CanExecute nor IsEnabled, and the
            // parameter is always null.
            tap.Tapped += (s, e) => Command?.Execute(null);
            GestureRecognizers.Add(tap);
        }
    }
}
