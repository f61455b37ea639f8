/*
 * Code-behind for a resource dictionary whose paired XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Resources.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrameStyles : ResourceDictionary
    {
        public FrameStyles()
        {
            // Loads the dictionary's entries from its XAML.
            InitializeComponent();
        }
    }
}
