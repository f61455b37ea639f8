/*
 * Code-behind for a ContentView whose layout comes from compiled XAML, loaded when the view is
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FakeCardViewTemplate : ContentView
    {
        public FakeCardViewTemplate()
        {
            // Builds the children declared in XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
