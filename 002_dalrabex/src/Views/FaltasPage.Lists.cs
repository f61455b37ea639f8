/*
 * Configures the page's two lists in code: one binds the count summary to a loaded template, the
 * other shows grouped records with headers and a two-column row built here. Both get
 * pull-to-refresh wired through their parent container to the view model's load command and
 * loading flag.
 */
using dalrabex.Models.Server;
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class FaltasPage : BaseView
    {
        private void ApplyLayout()
        {
            BindRefresh(Faltas);
            Faltas.SetBinding(ItemsView.ItemsSourceProperty, nameof(FaltasViewModel.FaltasCount));
            Faltas.ItemTemplate = new DataTemplate(new FaltasItemTemplate().LoadDataTemplate);

            BindRefresh(Faltas2);
            // Needed so the header template applies; the bound Faltas source is then read as a
            // collection of groups.
            Faltas2.IsGrouped = true;
            Faltas2.SetBinding(ItemsView.ItemsSourceProperty, nameof(FaltasViewModel.Faltas));
            Faltas2.GroupHeaderTemplate = new DataTemplate(typeof(GroupCellBaseTemplate));
            Faltas2.ItemTemplate = new DataTemplate(CreateFaltaItem);
        }

        /// <summary>
        /// Only a list whose direct parent is a RefreshView gets wired; any other parent is
        /// silently skipped.
        /// </summary>
        private static void BindRefresh(View list)
        {
            if (list.Parent is RefreshView refreshView)
            {
                refreshView.SetBinding(RefreshView.CommandProperty, nameof(FaltasViewModel.LoadItemsCommand));
                refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(FaltasViewModel.IsLoading));
            }
        }

        private static object CreateFaltaItem()
        {
            var grid = new Grid { Padding = new Thickness(10, 5, 5, 5) };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Star widths 80 and 20 split the row four to one: a 400-unit row gives 320 and 80.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            var disciplina = new Label { Margin = new Thickness(20, 0, 0, 0) };
            Grid.SetColumn(disciplina, 0);
            disciplina.SetBinding(Label.TextProperty, nameof(FaltaServer.Disciplina));
            grid.Children.Add(disciplina);

            var tipo = new Label { Margin = new Thickness(20, 0, 0, 0) };
            Grid.SetColumn(tipo, 1);
            tipo.SetBinding(Label.TextProperty, nameof(FaltaServer.Tipo));
            grid.Children.Add(tipo);

            return grid;
        }
    }
}
