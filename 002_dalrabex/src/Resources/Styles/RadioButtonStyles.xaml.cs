/*
 * Backs a compiled XAML resource dictionary whose entries load on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Resources.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioButtonStyles : ResourceDictionary
    {
        public RadioButtonStyles()
        {
            // Loads the XAML-defined entries; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
