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
            /// Builds one row view per assessment: a single grid row with the subject in column 0
            /// and Nota1 to Nota4 in columns 1 to 4. Each call returns a fresh grid, so rows never
            /// share controls or gesture recognizers.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // iOS gets 20 units of top padding where Android gets 10; the other three sides
                // are 10 on both platforms.
                OnPlatform<Thickness> onp1 = new OnPlatform<Thickness> { iOS = new Thickness(10, 20, 10, 10), Android = new Thickness(10, 10, 10, 10) };

                RowDefinition rd1 = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };

                // Star widths are proportional: 40 + 4 × 15 = 100, so the subject takes 40% of the
                // row width and each grade 15%, whatever the screen width.
                ColumnDefinition cd1 = new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) };
                ColumnDefinition cd2 = new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) };
                ColumnDefinition cd3 = new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) };
                ColumnDefinition cd4 = new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) };
                ColumnDefinition cd5 = new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) };
                Grid grid1 = new Grid
                {
                    Padding = onp1
                };

                grid1.RowDefinitions.Add(rd1);

                grid1.ColumnDefinitions.Add(cd1);
                grid1.ColumnDefinitions.Add(cd2);
                grid1.ColumnDefinitions.Add(cd3);
                grid1.ColumnDefinitions.Add(cd4);
                grid1.ColumnDefinitions.Add(cd5);

                TapGestureRecognizer tap1 = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1
                };
                // The command comes from the nearest ancestor whose binding context is an
                // AvaliacoesViewModel, not from the row's own context, which is the assessment
                // item; with no such ancestor the binding stays unresolved and taps do nothing.
                tap1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemTapped", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(AvaliacoesViewModel))));
                // Passes the whole row's binding context, so ItemTapped receives the assessment
                // itself rather than one of its fields.
                tap1.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid1.GestureRecognizers.Add(tap1);

                Label label2 = new Label();
                // Row and column are attached properties read by the parent grid; each label must
                // set a distinct column or labels would overlap in the same cell.
                label2.SetValue(Grid.RowProperty, 0);
                label2.SetValue(Grid.ColumnProperty, 0);
                label2.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                label2.SetBinding(Label.TextProperty, "NomeDisciplina");
                label2.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid1.Children.Add(label2);

                Label label4 = new Label();
                label4.SetValue(Grid.RowProperty, 0);
                label4.SetValue(Grid.ColumnProperty, 1);
                label4.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // Grades are centred in their columns while the subject name keeps the default
                // alignment.
                label4.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                label4.SetBinding(Label.TextProperty, "Nota1");
                label4.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid1.Children.Add(label4);

                Label label6 = new Label();
                label6.SetValue(Grid.RowProperty, 0);
                label6.SetValue(Grid.ColumnProperty, 2);
                label6.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                label6.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                label6.SetBinding(Label.TextProperty, "Nota2");
                label6.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid1.Children.Add(label6);

                Label label8 = new Label();
                label8.SetValue(Grid.RowProperty, 0);
                label8.SetValue(Grid.ColumnProperty, 3);
                label8.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                label8.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                label8.SetBinding(Label.TextProperty, "Nota3");
                label8.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid1.Children.Add(label8);

                Label label10 = new Label();
                label10.SetValue(Grid.RowProperty, 0);
                label10.SetValue(Grid.ColumnProperty, 4);
                label10.SetValue(Xamarin.Forms.View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                label10.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                label10.SetBinding(Label.TextProperty, "Nota4");
                label10.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("Small"));
                grid1.Children.Add(label10);
                return grid1;
            }
        }
    }
}
