using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;
using dalrabex.Views.Templates;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TarefasDetailPage : BaseView
    {
        /// <summary>
        /// Same view model instance that serves as the binding context, kept so page lifecycle
        /// events can reach it.
        /// </summary>
        TarefasDetailViewModel _viewModel;

        public TarefasDetailPage()
        {
            // Hides the Shell navigation bar for this page.
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();

            this.BindingContext = _viewModel = new TarefasDetailViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs each time the page appears, after the base handling.
            _viewModel.OnAppearing();
        }

        void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
        }
    }
}
