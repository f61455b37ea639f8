/*
 * Resource dictionary whose entries are defined in its companion XAML markup.
 */
namespace dalrabex.Resources.Styles
{
    public partial class COLEGIO_RALNETRA : global::Xamarin.Forms.ResourceDictionary
    {
        public COLEGIO_RALNETRA()
        {
            // Loads the XAML-declared resources, so callers must construct before lookup.
            InitializeComponent();
        }
    }
}
