/*
 * A Xamarin.Forms content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageHeaderNoCloseBaseTemplate : ContentView
    {
        public PageHeaderNoCloseBaseTemplate()
        {
            // Builds the XAML-declared child elements; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
