/*
 * Builds, in code, the layout for one meal-marking entry on the cash meal-purchase page. The entry
 * has three parts: a header card with date, period, currency, price and product; a thin separator;
 * and a row with the marking state and add/remove quantity controls. Item data binds to each
 * view's own binding context. Commands and the currency bind through a relative source that climbs
 * to the ancestor whose binding context is RefeicoesCompraDinheiroViewModel. Each of the three
 * parts stacks a semi-transparent dark layer in the same Grid cell, shown only while the item's
 * IsExpired is true.
 */
using dalrabex.CustomControls;
using dalrabex.ViewModels;
using Microcharts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class RefeicoesCompraDinheiroPage : BaseView
    {
        /// <summary>
        /// Returns a fresh view tree on every call. Tapping anywhere on the entry runs the view
        /// model's EmentaDiaCommand, with the entry's own data item as the parameter.
        /// </summary>
        private View CreateMarcacaoItemView()
        {
            var item = new StackLayout
            {
                Padding = new Thickness(15, 5, 15, 5),
                Margin = new Thickness(1),
                Spacing = 0
            };

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // The command lives on the page's view model and not on the item, so it is reached
            // through the ancestor lookup. The parameter binding "." has no source, so it resolves
            // to the item in this view's binding context.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EmentaDiaCommand", source: CreateViewModelSource()));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            item.GestureRecognizers.Add(tap);

            // Children of a StackLayout are laid out top to bottom in insertion order. This order
            // puts the header first, the separator second and the mark section last.
            item.Children.Add(CreateHeader());
            item.Children.Add(CreateSeparatorSection());
            item.Children.Add(CreateMarkSection());

            return item;
        }

        /// <summary>
        /// The header is a single-cell Grid. Children added later draw over earlier ones, which
        /// lets the expired layer cover the card.
        /// </summary>
        private View CreateHeader()
        {
            var header = new Grid();

            var headerFrame = new CustomFrame
            {
                CornerRadius = new CornerRadius(8),
                Padding = new Thickness(10)
            };
            SetThemeBackground(headerFrame);

            var headerContent = new StackLayout();
            var headerGrid = new Grid { Padding = new Thickness(10, 0) };
            // The star column takes all width the auto column does not need. The info stack is
            // placed in column 0, the star column.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var info = new StackLayout();
            Grid.SetColumn(info, 0);

            var dateRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 3 };

            var dateLabel = new CustomLabel();
            dateLabel.FontSize = Device.GetNamedSize(NamedSize.Small, dateLabel);
            dateLabel.SetBinding(Label.TextProperty, "DataParaExibir");
            dateLabel.FontAttributes = FontAttributes.Bold;
            dateRow.Children.Add(dateLabel);

            var periodLabel = new CustomLabel();
            periodLabel.FontSize = Device.GetNamedSize(NamedSize.Small, periodLabel);
            // EndAndExpand lets the period label take the leftover row width and sit at its right
            // edge, opposite the date.
            periodLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            periodLabel.SetBinding(Label.TextProperty, "Periodo.Name");
            periodLabel.FontAttributes = FontAttributes.Bold;
            dateRow.Children.Add(periodLabel);

            info.Children.Add(dateRow);

            var priceRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

            var currencyLabel = new CustomLabel();
            currencyLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, currencyLabel);
            // The currency comes from the view model's Selected entry, not from this item. Every
            // entry therefore shows the same currency as whatever is selected.
            currencyLabel.SetBinding(Label.TextProperty, new Binding("Selected.Moeda", source: CreateViewModelSource()));
            currencyLabel.VerticalOptions = LayoutOptions.EndAndExpand;
            currencyLabel.FontAttributes = FontAttributes.Bold;
            currencyLabel.Margin = new Thickness(0, 0, 5, 5);
            priceRow.Children.Add(currencyLabel);

            var priceLabel = new CustomLabel();
            priceLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, priceLabel);
            priceLabel.FontAttributes = FontAttributes.Bold;
            priceLabel.SetBinding(Label.TextProperty, "PrecoFormatado");
            // The cast throws if the resource is absent or is not a Color, so "Accent" must be
            // defined on the page or in the application.
            priceLabel.TextColor = (Color)FindResource("Accent");
            priceRow.Children.Add(priceLabel);

            var productLabel = new CustomLabel();
            productLabel.FontSize = Device.GetNamedSize(NamedSize.Small, productLabel);
            productLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            productLabel.FontAttributes = FontAttributes.Bold;
            productLabel.SetBinding(Label.TextProperty, "Produto.Name");
            productLabel.TextColor = (Color)FindResource("Accent");
            priceRow.Children.Add(productLabel);

            info.Children.Add(priceRow);
            headerGrid.Children.Add(info);
            headerContent.Children.Add(headerGrid);
            headerFrame.Content = headerContent;
            header.Children.Add(headerFrame);

            // Added after headerFrame, so in the shared Grid cell it paints on top of it. Black at
            // alpha 0.6 darkens the card without hiding it fully.
            var expiredFrame = new CustomFrame
            {
                CornerRadius = new CornerRadius(8),
                BackgroundColor = new Color(0, 0, 0, 0.6)
            };
            // The layer has no bound content apart from its label, so only IsExpired decides
            // whether the header appears dimmed.
            expiredFrame.SetBinding(VisualElement.IsVisibleProperty, "IsExpired");

            var expiredLabel = new CustomLabel
            {
                Text = "Expirado",
                TextColor = Color.White
            };
            expiredLabel.FontSize = Device.GetNamedSize(NamedSize.Title, expiredLabel);
            expiredLabel.FontAttributes = FontAttributes.Bold;
            expiredLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            expiredLabel.VerticalOptions = LayoutOptions.EndAndExpand;
            expiredFrame.Content = expiredLabel;
            header.Children.Add(expiredFrame);

            return header;
        }

        /// <summary>
        /// Same stacking pattern as the header. Both strips use a horizontal margin of 7, so the
        /// dark strip covers exactly the themed strip under it.
        /// </summary>
        private View CreateSeparatorSection()
        {
            var section = new Grid();

            var separator = new StackLayout { Margin = new Thickness(7, 0) };
            SetThemeBackground(separator);
            separator.Children.Add(CreateSeparatorLine());
            section.Children.Add(separator);

            var expiredSeparator = new StackLayout { BackgroundColor = new Color(0, 0, 0, 0.6) };
            expiredSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsExpired");
            expiredSeparator.Margin = new Thickness(7, 0);
            expiredSeparator.Children.Add(CreateSeparatorLine());
            section.Children.Add(expiredSeparator);

            return section;
        }

        /// <summary>
        /// Static, and it builds a new BoxView per call, because a view can sit under only one
        /// parent and each of the two strips needs its own line. FromRgba with integers takes alpha
        /// on a 0 to 255 scale, so 80 gives roughly 31% opacity.
        /// </summary>
        private static BoxView CreateSeparatorLine()
        {
            return new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = Color.FromRgba(0, 0, 0, 80),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 0)
            };
        }

        /// <summary>
        /// Again a Grid with the content frame first and an empty dark frame last, so the overlay
        /// sits over the marking controls when the item is expired.
        /// </summary>
        private View CreateMarkSection()
        {
            var section = new Grid();

            var markFrame = new CustomFrame { CornerRadius = new CornerRadius(8) };
            SetThemeBackground(markFrame);
            markFrame.Padding = new Thickness(10, 0);

            var markContent = new StackLayout();
            var markRow = new StackLayout { Orientation = StackOrientation.Horizontal };

            // All four labels bind their text to the same EstadoMarcacao. Only the visibility flag
            // differs, so which label shows depends on which flag is true. If two flags are true
            // at once, the same text appears twice.
            markRow.Children.Add(CreateStateLabel("MostraLabelMarcada"));
            markRow.Children.Add(CreateStateLabel("MostraLabelConsumida"));
            markRow.Children.Add(CreateStateLabel("MostraLabelMarcar"));
            markRow.Children.Add(CreateStateLabel("MostraLabelIndisponivel"));

            var quantityRow = new StackLayout();
            // The add/remove controls appear only together with the label driven by
            // MostraLabelMarcar.
            quantityRow.SetBinding(VisualElement.IsVisibleProperty, "MostraLabelMarcar");
            quantityRow.Orientation = StackOrientation.Horizontal;
            quantityRow.HorizontalOptions = LayoutOptions.EndAndExpand;

            var removeButton = new CustomButton
            {
                StyleId = "RemoveMarkButton",
                HorizontalOptions = LayoutOptions.Start,
                CornerRadius = new CornerRadius(10)
            };
            // The enabled state follows Adicionados through the IntToBoolConverter resource.
            // FindResource must find that key or construction throws.
            removeButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("Adicionados", converter: (IValueConverter)FindResource("IntToBoolConverter")));
            // CustomButton exposes its own tap command properties. As with the entry tap, the
            // parameter is the item itself, so the view model knows which entry to change.
            removeButton.SetBinding(CustomButton.TapButtonCommandProperty, new Binding("RemoveMarkCommand", source: CreateViewModelSource()));
            removeButton.SetBinding(CustomButton.TapButtonCommandParameterProperty, new Binding("."));
            removeButton.BackgroundColor = (Color)FindResource("Accent");
            removeButton.Padding = new Thickness(5, 5);
            removeButton.Content = CreateIconImage("\uF056");
            quantityRow.Children.Add(removeButton);

            var quantityLabel = new Label();
            quantityLabel.SetBinding(Label.TextProperty, "Adicionados");
            // A fixed width keeps the add button from shifting as the count gains or loses digits.
            quantityLabel.WidthRequest = 20;
            quantityLabel.VerticalOptions = LayoutOptions.Center;
            quantityLabel.Margin = new Thickness(10, 0);
            quantityLabel.HorizontalTextAlignment = TextAlignment.Center;
            quantityLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, quantityLabel);
            quantityLabel.FontAttributes = FontAttributes.Bold;
            quantityRow.Children.Add(quantityLabel);

            var addButton = new CustomButton
            {
                StyleId = "AddMarkButton",
                CornerRadius = new CornerRadius(10)
            };
            addButton.BackgroundColor = (Color)FindResource("Accent");
            addButton.Padding = new Thickness(5, 5);
            addButton.HorizontalOptions = LayoutOptions.End;
            // The command name is case-sensitive in the binding path, so it must match the view
            // model property exactly as written.
            addButton.SetBinding(CustomButton.TapButtonCommandProperty, new Binding("ADDMarkCommand", source: CreateViewModelSource()));
            addButton.SetBinding(CustomButton.TapButtonCommandParameterProperty, new Binding("."));
            addButton.Content = CreateIconImage("\uF055");
            quantityRow.Children.Add(addButton);

            markRow.Children.Add(quantityRow);
            markContent.Children.Add(markRow);
            markFrame.Content = markContent;
            section.Children.Add(markFrame);

            // Has no content. Its padding matches markFrame so the two frames line up in the
            // shared cell.
            var expiredFrame = new CustomFrame
            {
                CornerRadius = new CornerRadius(8),
                BackgroundColor = new Color(0, 0, 0, 0.6),
                Padding = new Thickness(10, 0)
            };
            expiredFrame.SetBinding(VisualElement.IsVisibleProperty, "IsExpired");
            section.Children.Add(expiredFrame);

            return section;
        }

        /// <summary>
        /// Shared by the four state labels. Only the visibility binding path varies, and that path
        /// is resolved against the item's binding context.
        /// </summary>
        private static Label CreateStateLabel(string visibilityPath)
        {
            var label = new Label
            {
                BackgroundColor = Color.Transparent,
                VerticalTextAlignment = TextAlignment.Center,
                HeightRequest = 35,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            label.TextColor = Color.Gray;
            label.SetBinding(Label.TextProperty, "EstadoMarcacao");
            label.FontAttributes = FontAttributes.Bold;
            return label;
        }

        /// <summary>
        /// Renders a single font glyph in white at size 15 as an image. The font family is set as a
        /// dynamic resource, so the FontAwesomeFontFamily key is looked up at runtime and follows
        /// changes to that resource.
        /// </summary>
        private static Image CreateIconImage(string glyph)
        {
            var icon = new FontImageSource { Color = Color.White };
            icon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
            icon.Size = 15;
            icon.Glyph = glyph;

            return new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = icon
            };
        }

        /// <summary>
        /// Creates a new source per binding. FindAncestorBindingContext walks up the visual tree to
        /// the first ancestor whose BindingContext is of the given type. Bindings using it resolve
        /// only once the view is attached under such an ancestor.
        /// </summary>
        private static RelativeBindingSource CreateViewModelSource()
        {
            return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RefeicoesCompraDinheiroViewModel));
        }

        /// <summary>
        /// SetAppThemeColor applies the first color in the light theme and the second in the dark
        /// theme, and switches when the app theme changes. Both colors are read once here, when the
        /// view is built.
        /// </summary>
        private void SetThemeBackground(VisualElement element)
        {
            element.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                (Color)FindResource("LightPancakeBackgroundColor"),
                (Color)FindResource("DarkPageBackgroundColor"));
        }

        /// <summary>
        /// Checks the page's own Resources first and falls back to the application dictionary. For
        /// example, "Accent" missing on the page is read from Application.Current.Resources. The
        /// indexer there throws KeyNotFoundException if the key is absent in both places.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
