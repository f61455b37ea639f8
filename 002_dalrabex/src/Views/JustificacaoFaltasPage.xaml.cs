/*
 * Code-behind for a Xamarin.Forms page that hides the Shell navigation bar, binds to its own view
 * model, passes the appearing event to it, and raises a Title change whenever a checkbox or editor
 * changes.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JustificacaoFaltasPage : BaseView
    {
        JustificacaoFaltasViewModel _viewModel = null;

        public JustificacaoFaltasPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The handlers below use the same instance that serves as the binding context.
            BindingContext = _viewModel = new JustificacaoFaltasViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

        void OnCheckBoxCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            _viewModel.RaisePropertyChanged(() => _viewModel.Title);
        }

        void Editor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same notification as the checkbox handler, on every text edit.
            _viewModel.RaisePropertyChanged(() => _viewModel.Title);
        }
    }
}
