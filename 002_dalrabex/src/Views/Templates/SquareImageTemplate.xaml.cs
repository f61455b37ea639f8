/*
 * Content view whose layout comes from its paired XAML, compiled at build time rather than parsed
 * at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SquareImageTemplate : ContentView
    {
        public SquareImageTemplate()
        {
            // Builds the XAML-defined elements, so named children are available only after this
            // call.
            InitializeComponent();
        }
    }
}
