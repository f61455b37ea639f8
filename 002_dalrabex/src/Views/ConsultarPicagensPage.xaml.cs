/*
 * Hides the Shell navigation bar, binds the page to a new ConsultarPicagensViewModel, and passes
 * each page appearance on to that view model.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConsultarPicagensPage : BaseView
	{
		private ConsultarPicagensViewModel _viewModel;
		public ConsultarPicagensPage()
		{
			Shell.SetNavBarIsVisible(this, false);
			InitializeComponent();
			// The bound instance is also kept in the field, so OnAppearing reaches the same view
			// model the page displays.
			this.BindingContext = _viewModel = new ConsultarPicagensViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			_viewModel.OnAppearing();
		}
	}
}
