/*
 * Reusable content view whose layout is defined in its paired XAML, which is compiled at build
 * time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupCellDateTemplate : ContentView
    {
        public GroupCellDateTemplate()
        {
            // Without this call the view stays empty, because the XAML-declared children are never
            // created.
            InitializeComponent();
        }
    }
}
