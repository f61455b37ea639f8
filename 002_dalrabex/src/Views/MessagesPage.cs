/*
 * Lists the MessagesViewModel's Mensagens below a 60-unit header row, inside a pull-to-refresh
 * that runs LoadItemsCommand and shares IsLoading with it two-way. Each row shows Titulo and Data,
 * and a row's tap runs the view model's ItemTapped with the message itself. OnAppearing is passed
 * on to the view model.
 */
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Xamarin.Forms;

namespace dalrabex.Views
{
    // The messages, each with its title and date, the unread ones in bold; a tap opens one.
    public class MessagesPage : BaseView
    {
        readonly MessagesViewModel _viewModel;

        public MessagesPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            BindingContext = _viewModel = new MessagesViewModel();
            SetBinding(TitleProperty, new Binding(nameof(MessagesViewModel.Title)));
            var list = new CollectionView
            {
                SelectionMode = SelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var titulo = new Label();
                    titulo.SetBinding(Label.TextProperty, "Titulo");
                    // The trigger compares Lida with false, so a null Lida leaves the title in
                    // normal weight, and once Lida turns true the bold goes away.
                    var unread = new DataTrigger(typeof(Label)) { Binding = new Binding("Lida"), Value = false };
                    unread.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
                    titulo.Triggers.Add(unread);
                    var data = new Label { FontSize = 12 };
                    // Day first, then month, four-digit year and 24-hour time.
                    data.SetBinding(Label.TextProperty, new Binding("Data", stringFormat: "{0:dd-MM-yyyy HH:mm}"));
                    var row = new StackLayout { Padding = new Thickness(20, 5), Children = { titulo, data } };
                    var tap = new TapGestureRecognizer();
                    // The row's binding context is the message, so the command comes from the
                    // nearest ancestor whose binding context is a MessagesViewModel.
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(MessagesViewModel.ItemTapped), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(MessagesViewModel))));
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    row.GestureRecognizers.Add(tap);
                    return row;
                })
            };
            list.SetBinding(ItemsView.ItemsSourceProperty, nameof(MessagesViewModel.Mensagens));
            var refresh = new RefreshView { Content = list };
            refresh.SetBinding(RefreshView.CommandProperty, nameof(MessagesViewModel.LoadItemsCommand));
            // Two-way, so a pull sets IsLoading, and the spinner stays until IsLoading is false
            // again.
            refresh.SetBinding(RefreshView.IsRefreshingProperty, nameof(MessagesViewModel.IsLoading), BindingMode.TwoWay);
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
