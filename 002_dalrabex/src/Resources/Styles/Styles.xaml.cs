/*
 * Resource dictionary whose entries are declared in its companion XAML markup.
 */
using Microsoft.Maui.Controls;

namespace dalrabex.Resources.Styles;

public partial class Styles : ResourceDictionary
{
	public Styles()
	{
		// Loads the XAML-declared resources into this dictionary.
		InitializeComponent();
	}
}
