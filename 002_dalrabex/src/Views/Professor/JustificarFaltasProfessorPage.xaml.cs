/*
 * Hides the Shell navigation bar and binds the page to a view model it creates itself; appearing
 * adds nothing beyond the base view.
 */
using CommunityToolkit.Mvvm.Messaging;
using dalrabex.CustomControls;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JustificarFaltasProfessorPage : BaseView
    {
        private JustificarFaltasProfessorViewModel _viewModel;

        public JustificarFaltasProfessorPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The field and the binding context share one view model instance.
            BindingContext = _viewModel = new JustificarFaltasProfessorViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
