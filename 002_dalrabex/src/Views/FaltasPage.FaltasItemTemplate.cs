/*
 * Builds the view for one list row in code: a padded Grid whose first row holds a name label and
 * six centered total labels, and whose second row holds a thin gray separator line. Each label is
 * bound by property name to whatever object becomes the row's BindingContext, so the same tree
 * shows any item that exposes those properties. The class keeps no state, and each call returns a
 * new, unshared Grid.
 */
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class FaltasPage : BaseView
    {
        private sealed class FaltasItemTemplate
        {
            internal object LoadDataTemplate()
            {
                // Padding is left 10, top 5, right 5, bottom 5, so text sits further from the left
                // edge than from the other sides.
                var grid = new Grid
                {
                    Padding = new Thickness(10, 5, 5, 5)
                };
                // Row 0 is a fixed 20 units for the labels. Row 1 is 1 unit, which draws the
                // separator as a hairline. Labels that never call SetRow land in row 0 by default.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // The star weights sum to 40 + 6 × 10 = 100, so the name column gets 40% of the
                // width inside the padding and each total column gets 10%.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

                var nomeDisciplinaLabel = new Label();
                Grid.SetColumn(nomeDisciplinaLabel, 0);
                // Binding paths are strings resolved against the BindingContext at runtime. A
                // misspelled or missing property leaves the label blank instead of failing at
                // compile time.
                nomeDisciplinaLabel.SetBinding(Label.TextProperty, "NomeDisciplina");
                grid.Children.Add(nomeDisciplinaLabel);

                var totalFILabel = new Label();
                Grid.SetColumn(totalFILabel, 1);
                totalFILabel.SetBinding(Label.TextProperty, "TotalFI");
                // Centering keeps a short number in the middle of its narrow 10% column.
                totalFILabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFILabel);

                var totalFJLabel = new Label();
                Grid.SetColumn(totalFJLabel, 2);
                totalFJLabel.SetBinding(Label.TextProperty, "TotalFJ");
                totalFJLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFJLabel);

                var totalFDLabel = new Label();
                Grid.SetColumn(totalFDLabel, 3);
                totalFDLabel.SetBinding(Label.TextProperty, "TotalFD");
                totalFDLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFDLabel);

                var totalFPLabel = new Label();
                Grid.SetColumn(totalFPLabel, 4);
                totalFPLabel.SetBinding(Label.TextProperty, "TotalFP");
                totalFPLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFPLabel);

                var totalFMLabel = new Label();
                Grid.SetColumn(totalFMLabel, 5);
                totalFMLabel.SetBinding(Label.TextProperty, "TotalFM");
                totalFMLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFMLabel);

                var totalFTPCLabel = new Label();
                Grid.SetColumn(totalFTPCLabel, 6);
                totalFTPCLabel.SetBinding(Label.TextProperty, "TotalFTPC");
                totalFTPCLabel.HorizontalOptions = LayoutOptions.Center;
                grid.Children.Add(totalFTPCLabel);

                var separator = new BoxView();
                // The span of 7 must match the number of column definitions above, or the line
                // will not reach across the whole row.
                Grid.SetColumnSpan(separator, 7);
                Grid.SetColumn(separator, 0);
                Grid.SetRow(separator, 1);
                separator.HorizontalOptions = LayoutOptions.FillAndExpand;
                separator.BackgroundColor = Color.Gray;
                grid.Children.Add(separator);

                // The Grid is returned as object, which matches the Func<object> shape that a
                // Xamarin.Forms DataTemplate accepts.
                return grid;
            }
        }
    }
}
