using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SumariosPage : BaseView {
        SumariosViewModel _viewModel;
        
        public SumariosPage () {
            Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);
            this.InitializeComponent();
            BindingContext = _viewModel = new SumariosViewModel();
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
