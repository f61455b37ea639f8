/*
 * Builds the page with the Shell navigation bar hidden, then binds it to a new
 * HorarioProfessorViewModel that it also keeps in a field.
 */
using dalrabex.ViewModels.Professor;
namespace dalrabex.Views.Professor;

public partial class HorarioProfessorPage : BaseView
{
    private HorarioProfessorViewModel _viewModel;
    public HorarioProfessorPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        BindingContext = _viewModel = new HorarioProfessorViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
