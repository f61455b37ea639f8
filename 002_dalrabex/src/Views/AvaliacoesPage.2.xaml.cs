using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class AvaliacoesPage : BaseView
    {
        private BaseView BrowseItemsPage;
        private CollectionView AvaliacoesListView;

        public AvaliacoesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pull-to-refresh sets IsLoading via the TwoWay binding; clearing it hides the spinner.
        /// </summary>
        private void InitializeComponent()
        {
            BrowseItemsPage = this;

            AvaliacoesListView = new CollectionView();
            AvaliacoesListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(AvaliacoesViewModel.Avaliacoes));

            var refreshView = new RefreshView { Content = AvaliacoesListView };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(AvaliacoesViewModel.LoadItemsCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(AvaliacoesViewModel.IsLoading), BindingMode.TwoWay);

            Content = refreshView;
        }
    }
}
