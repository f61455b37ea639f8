/*
 * Shows a MAUI page with the Shell navigation bar hidden, loads its XAML layout and binds it to a
 * new SumarioProfessorViewModel.
 */
using Microsoft.Maui.Controls.PlatformConfiguration;
using dalrabex.ViewModels.Professor;
using dalrabex.Views;
using Microsoft.Maui.Platform;

namespace dalrabex.Views.Professor;

public partial class SumarioProfessorPage : BaseView
{
    private SumarioProfessorViewModel _viewModel;

    #region Constructor
    public SumarioProfessorPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // The same view model instance becomes the binding source and is kept in _viewModel for
        // code-behind access.
        BindingContext = _viewModel = new();
    }
    #endregion

    #region Methods
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    #endregion
}
