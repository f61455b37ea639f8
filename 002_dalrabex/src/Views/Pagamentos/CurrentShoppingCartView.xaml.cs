/*
 * Code-behind for a reusable XAML content view whose constructor only loads its compiled markup.
 */
using dalrabex.Converter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurrentShoppingCartView : ContentView
    {
        public CurrentShoppingCartView()
        {
            // Builds the controls declared in the XAML; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
