/*
 * Code-behind for a XAML content view that only loads its markup.
 */
namespace dalrabex.Views.Templates;

public partial class RefeicaoItemTemplate : ContentView
{
  public RefeicaoItemTemplate()
  {
    // Builds the XAML-declared children; without it the view stays empty.
    this.InitializeComponent();
  }
}
