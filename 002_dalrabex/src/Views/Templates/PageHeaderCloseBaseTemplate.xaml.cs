/*
 * Code-behind for a XAML-compiled content view; it only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageHeaderCloseBaseTemplate : ContentView
    {
        public PageHeaderCloseBaseTemplate()
        {
            // Builds the child elements from the XAML markup.
            InitializeComponent();
        }
    }
}
