using dalrabex.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class RefeicoesPage : BaseView
    {
        /// <summary>
        /// Assigned in InitializeComponent, so it is null until the constructor has run it.
        /// </summary>
        private CollectionView RefeicoesListView;

        public RefeicoesPage()
        {
            InitializeComponent();

            // The bindings set in InitializeComponent resolve against this view model once BindingContext
            // is assigned, so layout can be built first without losing the bound values.
            BindingContext = this.vm = new RefeicoesViewModel();
        }

        private void BuildLayout()
        {
            RefeicoesListView = new CollectionView();
            RefeicoesListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(RefeicoesViewModel.Refeicoes));

            var refreshView = new RefreshView { Content = RefeicoesListView };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(RefeicoesViewModel.LoadItemsCommand));
            // TwoWay lets the pull gesture set IsLoading to true and the view model clear it,
            // which hides the spinner.
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(RefeicoesViewModel.IsLoading), BindingMode.TwoWay);

            Content = refreshView;
        }
    }
}
