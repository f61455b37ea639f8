/*
 * Resource dictionary whose entries are defined in its companion XAML markup.
 */
namespace dalrabex.Resources.Styles
{
    public partial class COLEGIO_SOLTARIA : global::Xamarin.Forms.ResourceDictionary
    {
        public COLEGIO_SOLTARIA()
        {
            // Fills the dictionary from the XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
