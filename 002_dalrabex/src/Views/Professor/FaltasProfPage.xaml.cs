/*
 * Builds a page that hides the Shell navigation bar and binds to a FaltasProfViewModel created
 * together with the page.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class FaltasProfPage : BaseView
{
    private FaltasProfViewModel _viewModel;

    public FaltasProfPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // Each page instance gets its own view model, and the field keeps a typed reference to the
        // same object as BindingContext.
        BindingContext = _viewModel = new FaltasProfViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
