/*
 * Page code that hides the Shell navigation bar, binds its own new view model, and tells that
 * model each time the page appears.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor
{
    public partial class MessagesProfessorDetailPage : BaseView
    {
        private MessagesProfessorDetailViewModel _viewModel;
        public MessagesProfessorDetailPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The field and BindingContext hold the same instance, so OnAppearing notifies the
            // bound model.
            BindingContext = _viewModel = new MessagesProfessorDetailViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
