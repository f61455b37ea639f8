/*
 * Builds, in code, the view for one meal row of the payment page. The row has a header with an
 * icon, the period name and the date, then a row with the product name and price, then a thin
 * separator line. All values come from bindings on whatever object is set as the row's
 * BindingContext. Each call to CreateRefeicaoTemplate makes a new loader, so each call returns a
 * new, unshared view tree.
 */
using Xamarin.Forms;
using dalrabex.CustomControls;

namespace dalrabex.Views.Pagamentos
{
    public partial class MBWayPaymentPage : BaseView
    {
        /// <summary>
        /// The result is typed as object, so callers must cast it to View or StackLayout before
        /// they can use it as one.
        /// </summary>
        private object CreateRefeicaoTemplate() => new RefeicaoTemplateLoader().LoadDataTemplate();

        private sealed partial class RefeicaoTemplateLoader
        {
            /// <summary>
            /// The bindings use relative paths, so the bound object must expose PeriodoName, Data,
            /// ProdutoName and PrecoFormatado, or those labels stay empty.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The accent colour is read once and shared by the icon and the period label. The
                // lookup throws if the key is missing or its value is not a Color.
                Color accent = (Color)Application.Current.Resources["Accent"];

                // Zero padding and spacing keep the header, the product row and the separator
                // flush against each other.
                StackLayout mainLayout = new StackLayout
                {
                    Padding = new Thickness(0.0),
                    Spacing = 0.0
                };

                StackLayout headerLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30.0
                };

                Image icon = new Image
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Aspect = Aspect.AspectFit
                };
                FontImageSource iconSource = new FontImageSource
                {
                    Color = accent
                };
                // A dynamic resource lets the icon font follow later changes to that resource, and
                // the glyph is only meaningful in that font.
                iconSource.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
                iconSource.Size = 20.0;
                iconSource.Glyph = "\uF2E7";
                icon.Source = iconSource;
                headerLayout.Children.Add(icon);

                CustomLabel lblPeriodo = new CustomLabel();
                lblPeriodo.FontSize = Device.GetNamedSize(NamedSize.Medium, lblPeriodo);
                lblPeriodo.FontAttributes = FontAttributes.Bold;
                lblPeriodo.TextColor = accent;
                lblPeriodo.SetBinding(Label.TextProperty, new Binding("PeriodoName"));
                lblPeriodo.VerticalOptions = LayoutOptions.Center;
                lblPeriodo.HorizontalOptions = LayoutOptions.Start;
                lblPeriodo.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                headerLayout.Children.Add(lblPeriodo);

                CustomLabel lblData = new CustomLabel();
                lblData.FontSize = Device.GetNamedSize(NamedSize.Medium, lblData);
                lblData.FontAttributes = FontAttributes.Bold;
                // The date shows the abbreviated day name, day, abbreviated month and four-digit
                // year, and the names depend on the current culture.
                lblData.SetBinding(Label.TextProperty, new Binding("Data", stringFormat: "{0:ddd, dd MMM yyyy}"));
                lblData.VerticalOptions = LayoutOptions.Center;
                // EndAndExpand pushes the date to the right edge while the period name stays on
                // the left.
                lblData.HorizontalOptions = LayoutOptions.EndAndExpand;
                lblData.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
                headerLayout.Children.Add(lblData);

                mainLayout.Children.Add(headerLayout);

                StackLayout productLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 30.0
                };

                CustomLabel lblProduto = new CustomLabel();
                lblProduto.SetBinding(Label.TextProperty, new Binding("ProdutoName"));
                lblProduto.VerticalOptions = LayoutOptions.Center;
                lblProduto.HorizontalOptions = LayoutOptions.StartAndExpand;
                lblProduto.FontSize = Device.GetNamedSize(NamedSize.Small, lblProduto);
                productLayout.Children.Add(lblProduto);

                CustomLabel lblPreco = new CustomLabel();
                // When the bound value is numeric, N adds group separators and two decimals, so
                // 1234.5 shows as "1,234.50€" under en-US.
                lblPreco.SetBinding(Label.TextProperty, new Binding("PrecoFormatado", stringFormat: "{0:N}€"));
                lblPreco.VerticalOptions = LayoutOptions.Center;
                lblPreco.HorizontalOptions = LayoutOptions.EndAndExpand;
                lblPreco.FontSize = Device.GetNamedSize(NamedSize.Small, lblPreco);
                productLayout.Children.Add(lblPreco);

                mainLayout.Children.Add(productLayout);

                // A light grey line, one unit tall with five units of space above it, separates
                // this row from the next one.
                BoxView line = new BoxView
                {
                    HeightRequest = 1.0,
                    BackgroundColor = new Color(0.8784313797950745, 0.8784313797950745, 0.8784313797950745, 1.0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0.0, 5.0, 0.0, 0.0)
                };
                mainLayout.Children.Add(line);

                return mainLayout;
            }
        }
    }
}
