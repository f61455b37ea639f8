using dalrabex.ViewModels;

namespace dalrabex.Views;

/// <summary>
/// Página de utilizadores com acesso partilhado à plataforma
/// </summary>
public partial class AcessosPartilhadosPage : BaseView
{
	private AcessosPartilhadosViewModel _viewModel;

	public AcessosPartilhadosPage()
	{
		Shell.SetNavBarIsVisible(this, false);

		InitializeComponent();
		// Set BindingContext after InitializeComponent so {Binding} has a context
		BindingContext = _viewModel = new AcessosPartilhadosViewModel();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		// Forwarded on every appearance, not only the first, so the view model sees each return to
		// the page.
		_viewModel.OnAppearing();
	}
}
