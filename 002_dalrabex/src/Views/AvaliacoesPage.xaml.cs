/*
 * Shows a page with the shell navigation bar hidden, gives the row templates to a selector from
 * the XAML resources, and binds a view model that is told each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvaliacoesPage : BaseView
    {
        private AvaliacoesViewModel _viewModel;

        public AvaliacoesPage()
        {
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();
            // The grade rows: three terms, or two semesters.
            var linhas = (Selector.LinhaAvaliacoesDataTemplateSelector)Resources["linhaAvaliacoesDataTemplateSelector"];
            linhas.Periodos = CreateAvaliacaoItemTemplate();
            linhas.Semestres = CreateAvaliacaoSemestreItemTemplate();

            // Kept in a field so OnAppearing can reach it.
            BindingContext = _viewModel = new AvaliacoesViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
