/*
 * Code-behind for a MAUI content view whose constructor only loads its XAML layout.
 */
using dalrabex.CustomControls;
using dalrabex.ViewModels;
using Microsoft.Maui.Controls;

namespace dalrabex.Views.Templates
{
    public partial class RefeicaoHibridaItemTemplate : ContentView
    {
        public RefeicaoHibridaItemTemplate()
        {
            // Builds the controls declared in the paired XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}
