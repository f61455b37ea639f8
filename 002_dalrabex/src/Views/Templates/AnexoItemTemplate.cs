/*
 * Code-behind for a reusable Xamarin.Forms view whose layout is defined in its build-time-compiled
 * XAML.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnexoItemTemplate : ContentView
    {
        public AnexoItemTemplate()
        {
            // Builds the XAML-declared elements; they are unavailable before this call.
            InitializeComponent();
        }
    }
}
