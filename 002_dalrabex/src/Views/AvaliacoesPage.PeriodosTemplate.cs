/*
 * Builds the row template for a list in code. Each row is a one-row grid with a name label and
 * three centred grade labels, all bound to the row's item. A single tap anywhere on the row runs
 * the ItemTapped command of the enclosing AvaliacoesViewModel. CreateAvaliacaoItemTemplate lays
 * out the grid and calls CreateNotaLabel once for each grade column.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class AvaliacoesPage : BaseView
    {
        private static DataTemplate CreateAvaliacaoItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // iOS gets a deeper top padding of 20, Android a uniform 10, and any other
                // platform no padding at all.
                grid.Padding = Device.RuntimePlatform == Device.iOS
                    ? new Thickness(10, 20, 10, 10)
                    : Device.RuntimePlatform == Device.Android
                        ? new Thickness(10, 10, 10, 10)
                        : new Thickness(0);

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                // Star weights of 40/20/20/20 give the name column 40% of the row width and each
                // grade column 20%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The row's BindingContext is the item, so the command is looked up on the nearest
                // ancestor whose BindingContext is an AvaliacoesViewModel.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("ItemTapped",
                        source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AvaliacoesViewModel))));
                // The "." path passes the row's bound item itself as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tap);

                double smallSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                var nomeDisciplina = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    FontSize = smallSize
                };
                Grid.SetRow(nomeDisciplina, 0);
                Grid.SetColumn(nomeDisciplina, 0);
                nomeDisciplina.SetBinding(Label.TextProperty, "NomeDisciplina");
                grid.Children.Add(nomeDisciplina);

                grid.Children.Add(CreateNotaLabel("Nota1", 1, smallSize));
                grid.Children.Add(CreateNotaLabel("Nota2", 2, smallSize));
                grid.Children.Add(CreateNotaLabel("Nota3", 3, smallSize));

                return grid;
            });
        }

        /// <summary>
        /// Places the label in row 0 at the given column, which callers pass as 1 to 3, and binds
        /// its text to path on the row's item.
        /// </summary>
        private static Label CreateNotaLabel(string path, int column, double fontSize)
        {
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = fontSize
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
