/*
 * Code-behind for a XAML-compiled resource dictionary whose entries load on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Resources.Styles {
	
	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LabelStyles : ResourceDictionary {
		public LabelStyles() {
            // Loads the entries declared in the XAML.
            this.InitializeComponent();
        }
    }
}
