/*
 * A page that hides the Shell navigation bar, loads its layout and binds to a newly created view
 * model.
 */
namespace dalrabex.Views.Professor;

public partial class VencimentosProfessorPage : BaseView
{
    private ViewModels.Professor.VencimentosProfessorViewModel _viewModel;
    public VencimentosProfessorPage()
    {
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();
        // The field and BindingContext hold the same view model instance.
        BindingContext = _viewModel = new ViewModels.Professor.VencimentosProfessorViewModel();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
