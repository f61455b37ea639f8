/*
 * Code-behind for a Xamarin.Forms content view whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoDiarioItemTemplate : global::Xamarin.Forms.ContentView {
        public RegistoDiarioItemTemplate() {
            // Builds the children defined in XAML; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
