/*
 * Hides the Shell navigation bar, builds the XAML layout and binds the page to a view model it
 * creates itself.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using dalrabex.Models;
using dalrabex.ViewModels.Professor;
using dalrabex.ViewModels.Mensagem;

namespace dalrabex.Views.Professor;

/// <summary>
/// Página de detalhes do resumo de faltas do professor.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ResumoFaltasProfessorDetailPage : BaseView
{
    /// <summary>
    /// Holds the same instance as BindingContext, so page code and XAML bindings share one view
    /// model.
    /// </summary>
    private ResumoFaltasProfessorDetailViewModel _viewModel;

    public ResumoFaltasProfessorDetailPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        BindingContext = _viewModel = new ResumoFaltasProfessorDetailViewModel();
    }

    protected override void OnAppearing()
    {
        // Only defers to the base page; nothing is reloaded when the page reappears.
        base.OnAppearing();
    }
}
