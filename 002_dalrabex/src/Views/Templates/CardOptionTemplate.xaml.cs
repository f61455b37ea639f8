/*
 * Code-behind for a XAML view compiled at build time; its constructor only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardOptionTemplate : ContentView
    {
        public CardOptionTemplate()
        {
            // Builds the controls declared in the paired XAML, so they exist before use.
            InitializeComponent();
        }
    }
}
