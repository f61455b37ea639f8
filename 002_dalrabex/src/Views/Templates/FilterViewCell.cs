/*
 * The label's padding of 12 by 6 sets the chip's size inside a frame with no padding of its own.
 * The gesture sits on the label and looks up FilterCommand by name on the nearest ancestor whose
 * binding context derives from BaseViewModel. Any page view model that has that property works,
 * and one without it leaves the tap doing nothing.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views.Templates
{
    // A filter chip: the filter's name, bold while it is selected; a tap runs the page view model's FilterCommand with it.
    public class FilterViewCell : ContentView
    {
        public FilterViewCell()
        {
            var name = new Label { Padding = new Thickness(12, 6) };
            name.SetBinding(Label.TextProperty, "Name");
            var bold = new DataTrigger(typeof(Label)) { Binding = new Binding("Selected"), Value = true };
            bold.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            name.Triggers.Add(bold);
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("FilterCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(BaseViewModel))));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            name.GestureRecognizers.Add(tap);
            Content = new Frame { Padding = 0, CornerRadius = 15, HasShadow = false, Content = name };
        }
    }
}
