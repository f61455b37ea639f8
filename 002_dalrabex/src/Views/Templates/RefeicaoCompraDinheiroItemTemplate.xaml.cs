/*
 * Code-behind for a reusable XAML view; the constructor only loads its markup.
 */
using dalrabex.ViewModels;

namespace dalrabex.Views.Templates;

public partial class RefeicaoCompraDinheiroItemTemplate : ContentView
{
	public RefeicaoCompraDinheiroItemTemplate()
	{
		// Builds the controls declared in the paired XAML file.
		InitializeComponent();
	}
}
