/*
 * Xamarin.Forms page that creates its view model once, binds the page to it, and forwards each
 * appearance to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LevantarComprasPage : BaseView
    {
        LevantarComprasViewModel _viewModel;
        public LevantarComprasPage()
        {
            InitializeComponent();

            // The field and BindingContext share one instance, so OnAppearing reaches the object
            // the bindings read.
            BindingContext = _viewModel = new LevantarComprasViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
