/*
 * Code-behind for a Shell page that hides its navigation bar and binds its XAML to a new view
 * model.
 */
using dalrabex.ViewModels;

namespace dalrabex.Views;

public partial class ContaCorrentePage : BaseView
{
    ContaCorrenteViewModel _viewModel;

    public ContaCorrentePage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // The field and BindingContext hold the same instance, created once for each page.
        BindingContext = _viewModel = new ContaCorrenteViewModel();
    }
    void OnItemTapped(object sender, ItemTappedEventArgs e)
    {
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
