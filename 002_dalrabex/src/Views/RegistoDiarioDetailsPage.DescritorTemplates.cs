/*
 * Builds two DataTemplates that display RegistoDiarioDescritor items: a compact two-column row
 * with a faint divider underneath, and a vertical stack that shows the name in a larger font. Each
 * factory lambda creates new controls every time the template is inflated. Their labels bind by
 * property name to Nome and Avaliacao, so each value comes from the item set as that view's
 * binding context. The only state the templates share is the static divider colour.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace dalrabex.Views
{
    public partial class RegistoDiarioDetailsPage : BaseView
    {
        /// <summary>
        /// Static so that every inflated row reuses one colour value; the divider is drawn at half
        /// opacity, so it appears lighter than this hex.
        /// </summary>
        private static readonly Color DividerColor = Color.FromHex("#2F75B5");

        private static DataTemplate CreateDescritorRowTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // The second row is fixed at one unit so the one-unit-high divider fills it
                // exactly and adds no extra space under the text.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                // The star weights 70 and 35 split the width 2:1, so a 300-unit row gives the name
                // about 200 and the evaluation about 100, less column spacing.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35, GridUnitType.Star) });

                var nomeLayout = new StackLayout { Padding = new Thickness(2) };
                Grid.SetRow(nomeLayout, 0);
                Grid.SetColumn(nomeLayout, 0);
                var nomeLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                nomeLabel.SetBinding(Label.TextProperty, nameof(RegistoDiarioDescritor.Nome));
                nomeLayout.Children.Add(nomeLabel);
                grid.Children.Add(nomeLayout);

                var avaliacaoLayout = new StackLayout { Padding = new Thickness(2) };
                Grid.SetRow(avaliacaoLayout, 0);
                Grid.SetColumn(avaliacaoLayout, 1);
                var avaliacaoLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                avaliacaoLabel.SetBinding(Label.TextProperty, nameof(RegistoDiarioDescritor.Avaliacao));
                avaliacaoLayout.Children.Add(avaliacaoLabel);
                grid.Children.Add(avaliacaoLayout);

                var divider = new BoxView
                {
                    HeightRequest = 1,
                    BackgroundColor = DividerColor,
                    Opacity = 0.5,
                    VerticalOptions = LayoutOptions.End
                };
                // The span of 2 lets the line run under both columns instead of only the name
                // column.
                Grid.SetColumnSpan(divider, 2);
                Grid.SetRow(divider, 1);
                grid.Children.Add(divider);

                return grid;
            });
        }

        private static DataTemplate CreateDescritorStackTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Orientation = StackOrientation.Vertical };

                // The Header named size makes the name stand out above the Small evaluation text,
                // unlike the row template, where both labels use Small.
                var nomeLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Header, typeof(Label)) };
                nomeLabel.SetBinding(Label.TextProperty, nameof(RegistoDiarioDescritor.Nome));
                layout.Children.Add(nomeLabel);

                var avaliacaoLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
                avaliacaoLabel.SetBinding(Label.TextProperty, nameof(RegistoDiarioDescritor.Avaliacao));
                layout.Children.Add(avaliacaoLabel);

                return layout;
            });
        }
    }
}
