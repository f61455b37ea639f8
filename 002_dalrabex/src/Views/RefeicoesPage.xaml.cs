/*
 * Builds the page in code: a header, a previous/next switcher and a grouped, pull-to-refresh list,
 * all bound to the view model.
 */
using dalrabex.Models.Sige;
using dalrabex.ViewModels;
using dalrabex.Views.Templates;

using Newtonsoft.Json;

using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefeicoesPage : BaseView
    {
        /// <summary>
        /// Both arrow buttons bind RefreshCommand and differ only in CommandParameter, "-1" or "1".
        /// </summary>
        private void InitializeComponent()
        {
            BrowseItemsPage = this;
            SetBinding(TitleProperty, new Binding("Title"));
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            var mainGrid = new Grid();
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var header = new PageHeaderCardCloseBaseTemplate();
            Grid.SetRow(header, 0);
            mainGrid.Children.Add(header);

            var weekLayout = new StackLayout();
            Grid.SetRow(weekLayout, 1);

            var weekGrid = new Grid();
            weekGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            var previousWeekButton = new ImageButton
            {
                Source = "Arrowleft.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 10, 0, 5),
                BackgroundColor = Color.Transparent,
                CommandParameter = "-1"
            };
            Grid.SetColumn(previousWeekButton, 0);
            previousWeekButton.SetBinding(ImageButton.CommandProperty, new Binding("RefreshCommand"));
            weekGrid.Children.Add(previousWeekButton);

            var weekLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 5),
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(weekLabel, 1);
            weekLabel.SetBinding(Label.TextProperty, new Binding("Semana", converter: (IValueConverter)Application.Current.Resources["ToUpperConverter"]));
            weekGrid.Children.Add(weekLabel);

            var nextWeekButton = new ImageButton
            {
                Source = "ArrowRight.png",
                Margin = new Thickness(0, 10, 10, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                CommandParameter = "1"
            };
            Grid.SetColumn(nextWeekButton, 2);
            nextWeekButton.SetBinding(ImageButton.CommandProperty, new Binding("RefreshCommand"));
            weekGrid.Children.Add(nextWeekButton);

            weekLayout.Children.Add(weekGrid);
            mainGrid.Children.Add(weekLayout);

            var refreshView = new RefreshView();
            Grid.SetRow(refreshView, 2);
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("LoadItemsCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsLoading", BindingMode.TwoWay));

            RefeicoesListView = new CollectionView
            {
                SelectionMode = SelectionMode.None,
                IsGrouped = true,
                ItemTemplate = new DataTemplate(LoadItemTemplate),
                GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate)
            };
            RefeicoesListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Refeicoes"));

            refreshView.Content = RefeicoesListView;
            mainGrid.Children.Add(refreshView);

            Content = mainGrid;
        }
    }
}
