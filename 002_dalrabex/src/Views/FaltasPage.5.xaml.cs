using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using dalrabex.Views.Templates;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaltasPage : BaseView
    {
        public FaltasPage()
        {
            InitializeComponent();
            // Assigned after InitializeComponent so the XAML elements already exist; the chip
            // touch command binds through BindingContext.FilterCommand on this page.
            _viewModel = new FaltasViewModel();
        }
    }
}
