/*
 * Code-behind for a content view whose layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PageHeaderBaseTemplate : ContentView {

        public PageHeaderBaseTemplate() {
            // Builds the elements declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
