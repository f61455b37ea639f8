/*
 * Code-behind for a XAML resource dictionary compiled at build time; construction loads its
 * declared entries.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Resources.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ColorPaletteDark : ResourceDictionary
	{
		public ColorPaletteDark()
		{
			InitializeComponent();
		}
	}
}
