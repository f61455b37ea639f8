/*
 * Builds the agenda screen in code around the view model that is its binding context. It shows a
 * grouped list of Adendas, each group headed by GroupCellBaseTemplate, below a 60-unit header row
 * and inside a pull-to-refresh that runs LoadItemsCommand. A row's tap runs the view model's
 * ItemTapped with that row's item. The protected constructor lets a subclass such as TarefasPage
 * supply its own view model, and OnAppearing passes the page's appearing on to whichever view
 * model was kept.
 */
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Xamarin.Forms;

namespace dalrabex.Views
{
    // The agenda by day, each entry with its kind and text; a tap opens it.
    public class AgendaPage : BaseView
    {
        readonly AgendaViewModel _viewModel;

        public AgendaPage() : this(new AgendaViewModel())
        {
        }

        protected AgendaPage(AgendaViewModel viewModel)
        {
            Shell.SetNavBarIsVisible(this, false);
            BindingContext = _viewModel = viewModel;
            SetBinding(TitleProperty, new Binding(nameof(AgendaViewModel.Title)));
            var list = new CollectionView
            {
                IsGrouped = true,
                SelectionMode = SelectionMode.None,
                GroupHeaderTemplate = new DataTemplate(typeof(GroupCellBaseTemplate)),
                ItemTemplate = new DataTemplate(() =>
                {
                    var tipo = new Label { FontAttributes = FontAttributes.Bold };
                    tipo.SetBinding(Label.TextProperty, "Tipo");
                    var descricao = new Label();
                    descricao.SetBinding(Label.TextProperty, "Descricao");
                    var row = new StackLayout { Padding = new Thickness(20, 5), Children = { tipo, descricao } };
                    var tap = new TapGestureRecognizer();
                    // The row's binding context is its agenda item, so the command comes from the
                    // nearest ancestor whose binding context is an AgendaViewModel, which a
                    // subclass's view model also is, since it is passed in as that type.
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(AgendaViewModel.ItemTapped), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AgendaViewModel))));
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    row.GestureRecognizers.Add(tap);
                    return row;
                })
            };
            list.SetBinding(ItemsView.ItemsSourceProperty, nameof(AgendaViewModel.Adendas));
            var refresh = new RefreshView { Content = list };
            refresh.SetBinding(RefreshView.CommandProperty, nameof(AgendaViewModel.LoadItemsCommand));
            // Two-way, so a pull sets IsLoading, and the spinner stays until IsLoading is false
            // again.
            refresh.SetBinding(RefreshView.IsRefreshingProperty, nameof(AgendaViewModel.IsLoading), BindingMode.TwoWay);
            var grid = new Grid { RowDefinitions = { new RowDefinition { Height = 60 }, new RowDefinition { Height = GridLength.Star } } };
            grid.Children.Add(new PageHeaderCardCloseBaseTemplate());
            grid.Children.Add(refresh, 0, 1);
            Content = grid;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
