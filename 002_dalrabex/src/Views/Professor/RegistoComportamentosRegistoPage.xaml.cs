/*
 * Page that hides the Shell navigation bar and binds its XAML to a view model created once per
 * page instance.
 */
using dalrabex.Services;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RegistoComportamentosRegistoPage : BaseView
{
    private RegistoComportamentosRegistoViewModel _viewModel;

    public RegistoComportamentosRegistoPage()
    {
        Shell.SetNavBarIsVisible(this, false);

        InitializeComponent();

        // The view model is kept in the field and set as BindingContext, so the page's code and
        // its bindings use the same instance.
        BindingContext = _viewModel = new RegistoComportamentosRegistoViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
