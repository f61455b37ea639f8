/*
 * Shows the selected card's details, an add-card tile and a three-column menu of the view model's
 * Menu, all bound to a HomeViewModel. The card block is visible only while Selected passes the
 * app's IsNotNullOrEmptyConverter. The add tile binds its visibility to the card block's IsVisible
 * through InvertedBoolConverter. OnAppearing is passed on to the view model.
 */
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Xamarin.Forms;

namespace dalrabex.Views
{
    // The card in use (name, process, profile, validity) and the tiles of its profile's menu; with no card, the add tile.
    public class HomePage : BaseView
    {
        readonly HomeViewModel _viewModel;

        public HomePage()
        {
            BindingContext = _viewModel = new HomeViewModel();
            SetBinding(TitleProperty, new Binding(nameof(HomeViewModel.Title)));

            // Both converters come from the application's resources, and the lookup throws
            // KeyNotFoundException if a key is missing.
            var isNotNull = (IValueConverter)Application.Current.Resources["IsNotNullOrEmptyConverter"];
            var card = new StackLayout { Padding = 15 };
            card.SetBinding(IsVisibleProperty, new Binding(nameof(HomeViewModel.Selected), converter: isNotNull));
            card.Children.Add(CardLabel("Selected.Nome", FontAttributes.Bold));
            // The format turns a Processo of 1234 into "Processo 1234".
            card.Children.Add(CardLabel("Selected.Processo", FontAttributes.None, "Processo {0}"));
            card.Children.Add(CardLabel("Selected.TipoUtilizador", FontAttributes.None));
            card.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CardLabel("Selected.LabelValidade", FontAttributes.None), CardLabel("Selected.ValidadeCartaoTexto", FontAttributes.None) }
            });

            var add = new FakeCardViewTemplate();
            // source: card makes this binding read the card block's IsVisible rather than a
            // property of the view model.
            add.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisible), converter: (IValueConverter)Application.Current.Resources["InvertedBoolConverter"], source: card));

            var menu = new CollectionView
            {
                ItemsLayout = new GridItemsLayout(3, ItemsLayoutOrientation.Vertical),
                ItemTemplate = new DataTemplate(typeof(CardOptionTemplate))
            };
            menu.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeViewModel.Menu));

            Content = new StackLayout { Children = { card, add, menu } };
        }

        static Label CardLabel(string path, FontAttributes attributes, string format = null)
        {
            var label = new Label { FontAttributes = attributes };
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
            return label;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
