/*
 * Builds the visual for one list item: a one-row grid whose five proportional columns hold a name
 * label and four centred value labels, each bound to a property of the item. A tap anywhere on the
 * grid runs the ItemTapped command of the nearest ancestor whose binding context is an
 * AvaliacoesViewModel, and passes the item itself as the parameter. The bindings resolve only once
 * the grid receives an item as its BindingContext.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{

    public partial class AvaliacoesPage : BaseView
    {
        private sealed class AvaliacaoItemTemplate
        {
            /// <summary>
            /// Each call builds and returns a new Grid, so no controls are shared between items.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // iOS gets a top padding of 20 instead of 10. No value is set for platforms other
                // than iOS and Android.
                Grid grid = new Grid
                {
                    Padding = new OnPlatform<Thickness> { iOS = new Thickness(10, 20, 10, 10), Android = new Thickness(10, 10, 10, 10) }
                };

                // A single star row lets every label fill the full height of the item.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                // The star weights 40, 15, 15, 15 and 15 sum to 100, so they act as percentages of
                // the width left after padding. For example, 360 wide minus 20 of padding leaves
                // 340, which gives 136 to the name and 51 to each value column.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });

                TapGestureRecognizer tap = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1
                };
                // The grid's own BindingContext is the item, so the command has to be looked up on
                // an ancestor. If no ancestor's binding context is of type AvaliacoesViewModel,
                // the command stays null and the tap does nothing.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemTapped", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AvaliacoesViewModel))));
                // The "." path binds the whole item, so the command receives the item object, not
                // a single field.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The recognizer is attached to the grid itself, not to any one label.
                grid.GestureRecognizers.Add(tap);

                // No text alignment is set here, so the name keeps the default alignment, unlike
                // the centred value labels.
                Label nomeDisciplinaLabel = new Label();
                nomeDisciplinaLabel.SetValue(Grid.RowProperty, 0);
                nomeDisciplinaLabel.SetValue(Grid.ColumnProperty, 0);
                nomeDisciplinaLabel.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                nomeDisciplinaLabel.SetBinding(Label.TextProperty, "NomeDisciplina");
                // "Small" is converted to a font size on each call, once per label.
                nomeDisciplinaLabel.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid.Children.Add(nomeDisciplinaLabel);

                // The four value labels are identical apart from their column (1 to 4) and bound
                // property (Nota1 to Nota4).
                Label nota1Label = new Label();
                nota1Label.SetValue(Grid.RowProperty, 0);
                nota1Label.SetValue(Grid.ColumnProperty, 1);
                nota1Label.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                nota1Label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                nota1Label.SetBinding(Label.TextProperty, "Nota1");
                nota1Label.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid.Children.Add(nota1Label);

                Label nota2Label = new Label();
                nota2Label.SetValue(Grid.RowProperty, 0);
                nota2Label.SetValue(Grid.ColumnProperty, 2);
                nota2Label.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                nota2Label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                nota2Label.SetBinding(Label.TextProperty, "Nota2");
                nota2Label.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid.Children.Add(nota2Label);

                Label nota3Label = new Label();
                nota3Label.SetValue(Grid.RowProperty, 0);
                nota3Label.SetValue(Grid.ColumnProperty, 3);
                nota3Label.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                nota3Label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                nota3Label.SetBinding(Label.TextProperty, "Nota3");
                nota3Label.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid.Children.Add(nota3Label);

                Label nota4Label = new Label();
                nota4Label.SetValue(Grid.RowProperty, 0);
                nota4Label.SetValue(Grid.ColumnProperty, 4);
                nota4Label.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                nota4Label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                nota4Label.SetBinding(Label.TextProperty, "Nota4");
                nota4Label.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid.Children.Add(nota4Label);
                return grid;
            }
        }
    }
}
