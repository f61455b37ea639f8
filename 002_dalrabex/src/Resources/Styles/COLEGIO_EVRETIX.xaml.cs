/*
 * Resource dictionary whose entries are defined in its companion XAML markup.
 */
namespace dalrabex.Resources.Styles
{
    public partial class COLEGIO_EVRETIX : global::Xamarin.Forms.ResourceDictionary
    {
        public COLEGIO_EVRETIX()
        {
            // Fills the dictionary from the XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
