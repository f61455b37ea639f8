/*
 * Page that hides the Shell navigation bar and binds its XAML to a view model it creates itself.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class RegistoComportamentosAlunosPage : BaseView
{
    private RegistoComportamentosAlunosViewModel _viewModel;

    public RegistoComportamentosAlunosPage()
    {
        // Oculta a navbar do Shell
        Shell.SetNavBarIsVisible(this, false);

        InitializeComponent();
        // The field keeps the same view model instance that the bindings use.
        BindingContext = _viewModel = new RegistoComportamentosAlunosViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
