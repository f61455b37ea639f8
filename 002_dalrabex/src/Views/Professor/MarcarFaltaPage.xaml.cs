/*
 * Sets up a page with no Shell navigation bar, makes a new MarcarFaltaViewModel its binding
 * context, and passes it the page's PageView control.
 */
using dalrabex.Services;
using dalrabex.Views.usercontrols;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class MarcarFaltaPage : BaseView
{
    private MarcarFaltaViewModel _viewModel;

    public MarcarFaltaPage()
    {
        Shell.SetNavBarIsVisible(this, false);

        InitializeComponent();

        BindingContext = _viewModel = new MarcarFaltaViewModel();
        // This must follow InitializeComponent, because PageView is only assigned once the XAML
        // loads, and before that it is null.
        _viewModel.SetCollectionView(PageView);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
