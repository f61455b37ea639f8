/*
 * Builds a page with the Shell navigation bar hidden and binds it to a freshly created view model.
 */
using dalrabex.ViewModels;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class ResumoFaltasProfessorPage : BaseView
{
    private readonly ResumoFaltasProfessorViewModel _viewModel;

    public ResumoFaltasProfessorPage()
    {
        Shell.SetNavBarIsVisible(this, false);

        InitializeComponent();
        // One instance serves as both BindingContext and _viewModel, so bindings and page code
        // share the same state.
        BindingContext = _viewModel = new ResumoFaltasProfessorViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
