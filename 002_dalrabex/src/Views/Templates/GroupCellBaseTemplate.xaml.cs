/*
 * Xamarin.Forms content view whose XAML is compiled at build time.
 */
namespace dalrabex.Views.Templates {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GroupCellBaseTemplate : global::Xamarin.Forms.ContentView {
        
        public GroupCellBaseTemplate() {
            // Loads the elements from the paired XAML; without this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
