/*
 * A Xamarin.Forms page that hides the Shell navigation bar, binds to a new
 * ConsultarHorarioViewModel and passes each appearance on to that view model.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsultarHorarioPage : BaseView
    {
        ConsultarHorarioViewModel _viewModel;

        public ConsultarHorarioPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The same instance is kept in the field so that OnAppearing can reach it.
            BindingContext = _viewModel = new ConsultarHorarioViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }

    }
}
