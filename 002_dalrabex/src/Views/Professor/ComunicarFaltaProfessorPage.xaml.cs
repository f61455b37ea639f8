using Microsoft.Maui.Controls.Xaml;

namespace dalrabex.Views.Professor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ComunicarFaltaProfessorPage : BaseView
{
    /// <summary>
    /// Set once in the constructor and held only as the BindingContext; the page reads nothing else
    /// from it.
    /// </summary>
    private dalrabex.ViewModels.Professor.ComunicarFaltaProfessorViewModel _viewModel;

    public ComunicarFaltaProfessorPage()
    {
        // Called before InitializeComponent, so the Shell navigation bar is hidden from the first
        // layout.
        Shell.SetNavBarIsVisible(this, false);
        InitializeComponent();

        BindingContext = _viewModel = new dalrabex.ViewModels.Professor.ComunicarFaltaProfessorViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Garantir que o editor não tenha foco e que a página seja renderizada no topo
        Device.BeginInvokeOnMainThread(async () =>
        {
            // The short delay lets the page finish rendering before focus is cleared and the
            // scroll is reset.
            await System.Threading.Tasks.Task.Delay(100);
            // Remover foco do editor
            if (editorMotivo.IsFocused)
            {
                editorMotivo.Unfocus();
            }
            // Scroll para o topo
            await scrollView.ScrollToAsync(0, 0, false);
        });
    }
}
