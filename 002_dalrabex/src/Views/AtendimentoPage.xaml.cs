/*
 * Xamarin.Forms page code-behind that hides the Shell navigation bar, binds to its own view model,
 * and calls it on each appearance.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AtendimentoPage : BaseView
	{
		AtendimentoViewModel _viewModel;
		public AtendimentoPage()
		{
			Shell.SetNavBarIsVisible(this, false);
			InitializeComponent();

			// The same instance is kept in _viewModel so OnAppearing can call it.
			BindingContext = _viewModel = new AtendimentoViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			_viewModel.OnAppearing();
		}
	}
}
