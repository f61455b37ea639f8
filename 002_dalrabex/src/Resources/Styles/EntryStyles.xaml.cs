/*
 * Declares a Xamarin.Forms resource dictionary whose resources are defined in XAML that is
 * compiled at build time.
 */
namespace dalrabex.Resources.Styles {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class EntryStyles : global::Xamarin.Forms.ResourceDictionary {
        
        public EntryStyles() {
            // Loads the resources declared in XAML into this dictionary; without this call the
            // dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
