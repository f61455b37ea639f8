/*
 * MAUI page that hides the Shell navigation bar, binds to a view model it creates itself, and
 * passes each appearance on to it.
 */
using dalrabex.ViewModels.Carregamentos;
using CommunityToolkit.Maui.Views;

namespace dalrabex.Views.Carregamentos;

public partial class FaturasListPage : BaseView
{
    private readonly FaturasListViewModel _viewModel;

    public FaturasListPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // The field and BindingContext hold the same instance, so OnAppearing reaches the view
        // model the bindings use.
        BindingContext = _viewModel = new FaturasListViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _viewModel.OnAppearing();
    }
}
