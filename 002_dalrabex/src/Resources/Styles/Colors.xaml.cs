/*
 * Code-behind that fills a Xamarin.Forms resource dictionary from its XAML.
 */
using Xamarin.Forms;

namespace dalrabex.Resources.Styles
{
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            // Loads the XAML-declared entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
