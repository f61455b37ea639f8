/*
 * Code-behind for a XAML content view, compiled at build time, whose constructor only loads its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views.Templates

{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChartOptionTemplate : ContentView
    {
        public ChartOptionTemplate()
        {
            // Builds the elements declared in the paired XAML file; without this call the view
            // stays empty.
            InitializeComponent();
        }
    }
}
