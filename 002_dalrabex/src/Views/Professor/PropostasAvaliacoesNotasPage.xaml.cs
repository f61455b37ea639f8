/*
 * Page that hides the Shell navigation bar, loads its XAML and binds to a new view model also kept
 * in a field.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class PropostasAvaliacoesNotasPage : BaseView
{
    private PropostasAvaliacoesNotasViewModel _viewModel;

    public PropostasAvaliacoesNotasPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // Each page instance gets its own new view model.
        BindingContext = _viewModel = new PropostasAvaliacoesNotasViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
