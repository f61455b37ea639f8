/*
 * Xamarin.Forms page that builds its own view model, binds to it, and forwards each appearance of
 * the page to that view model.
 */
using Xamarin.Forms;
using dalrabex.ViewModels.Carregamentos;

namespace dalrabex.Views.Carregamentos
{
	public partial class CarregamentoReferenciaMBAnoPage : BaseView
	{
		CarregamentoReferenciaMBAnoViewModel _viewModel;

		public CarregamentoReferenciaMBAnoPage()
		{
			InitializeComponent();
			// Kept in a field so OnAppearing reaches the same instance the page is bound to.
			BindingContext = _viewModel = new CarregamentoReferenciaMBAnoViewModel();
		}
		
		protected override void OnAppearing()
		{
			base.OnAppearing();

			_viewModel.OnAppearing();
			
		}
	}
}
