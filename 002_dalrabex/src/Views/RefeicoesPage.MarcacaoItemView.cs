/*
 * Builds in code the card shown for one meal item on this page. The card stacks three grids: a
 * header with canteen, period, price and dish, a separator, and an actions row for swapping the
 * dish and showing or changing the booking. Bindings with a plain path read from the item the card
 * is bound to. Those made with ViewModelBinding reach up to the ancestor RefeicoesViewModel, so
 * its commands receive the item itself as their parameter. When IsExpired is true, each grid gets
 * a translucent black layer that dims it.
 */
using dalrabex.CustomControls;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class RefeicoesPage : BaseView
    {
        /// <summary>
        /// Each call builds a new tree with no BindingContext of its own. The item context and the
        /// ancestor view model must be supplied by whatever hosts the returned view before the
        /// bindings resolve.
        /// </summary>
        private View CreateMarcacaoItemView()
        {
            var root = new StackLayout
            {
                Padding = new Thickness(15, 5, 15, 5),
                Margin = new Thickness(1),
                Spacing = 0
            };

            // The whole card runs the view model's MarkCommand when tapped, with the item as
            // parameter. The two booking icon buttons below run the same command.
            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, ViewModelBinding("MarkCommand"));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            root.GestureRecognizers.Add(tap);

            // Meal header: canteen, period, price and dish
            var headerGrid = new Grid();

            var headerFrame = new CustomFrame { Padding = new Thickness(10) };
            // Radius 8 matches the radius given by CreateExpiredOverlay, so the dimming layer
            // lines up with this frame's corners.
            headerFrame.SetValue(PancakeView.CornerRadiusProperty, new CornerRadius(8));
            SetThemeBackground(headerFrame);

            var headerContent = new StackLayout();
            var infoGrid = new Grid { Padding = new Thickness(10, 0) };
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var infoStack = new StackLayout();
            Grid.SetColumn(infoStack, 0);

            var topRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 3 };

            var refeitorioLabel = new CustomLabel
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Bold
            };
            refeitorioLabel.SetBinding(Label.TextProperty, "RefeitotiosMostrar");
            topRow.Children.Add(refeitorioLabel);

            // EndAndExpand pushes the period to the far right of the row, leaving the canteen
            // label at the left.
            var periodoLabel = new CustomLabel
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            periodoLabel.SetBinding(Label.TextProperty, "Periodo.Name");
            topRow.Children.Add(periodoLabel);

            infoStack.Children.Add(topRow);

            var bottomRow = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

            var moedaLabel = new CustomLabel
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                VerticalOptions = LayoutOptions.EndAndExpand,
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 5, 5)
            };
            // The currency comes from the view model's Selected, not from the item, so it follows
            // whatever Selected holds at that moment.
            moedaLabel.SetBinding(Label.TextProperty, ViewModelBinding("Selected.Moeda"));
            bottomRow.Children.Add(moedaLabel);

            var precoLabel = new CustomLabel
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = ResourceColor("Accent")
            };
            precoLabel.SetBinding(Label.TextProperty, "PrecoFormatado");
            bottomRow.Children.Add(precoLabel);

            var produtoLabel = new CustomLabel
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = ResourceColor("Accent")
            };
            produtoLabel.SetBinding(Label.TextProperty, "Produto.Name");
            bottomRow.Children.Add(produtoLabel);

            infoStack.Children.Add(bottomRow);
            infoGrid.Children.Add(infoStack);
            headerContent.Children.Add(infoGrid);
            headerFrame.Content = headerContent;
            headerGrid.Children.Add(headerFrame);

            // The overlay goes into the same Grid cell after the frame, so it is drawn on top of
            // it. Unlike the actions overlay, it carries the "Expirado" caption at its bottom
            // centre.
            var headerOverlay = CreateExpiredOverlay();
            headerOverlay.Content = new CustomLabel
            {
                Text = "Expirado",
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            headerGrid.Children.Add(headerOverlay);

            root.Children.Add(headerGrid);

            // Separator
            var separatorGrid = new Grid();

            var separatorStack = new StackLayout { Margin = new Thickness(7, 0) };
            SetThemeBackground(separatorStack);
            separatorStack.Children.Add(CreateSeparator());
            separatorGrid.Children.Add(separatorStack);

            // This stack is drawn over the normal separator in the same cell. Its 0.6 alpha black
            // and its 7-unit margin match the overlays, so an expired card is dimmed evenly across
            // the gap between header and actions.
            var expiredSeparatorStack = new StackLayout
            {
                BackgroundColor = new Color(0, 0, 0, 0.6),
                Margin = new Thickness(7, 0)
            };
            expiredSeparatorStack.SetBinding(VisualElement.IsVisibleProperty, "IsExpired");
            expiredSeparatorStack.Children.Add(CreateSeparator());
            separatorGrid.Children.Add(expiredSeparatorStack);

            root.Children.Add(separatorGrid);

            // Actions: swap dish, booking state and booking buttons
            var actionsGrid = new Grid();

            var actionsFrame = new CustomFrame { Padding = new Thickness(10, 0) };
            actionsFrame.SetValue(PancakeView.CornerRadiusProperty, new CornerRadius(8));
            SetThemeBackground(actionsFrame);

            var actionsContent = new StackLayout();
            var actionsRow = new StackLayout { Orientation = StackOrientation.Horizontal };

            var trocaStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            // The swap section shows only while ShowComboTroca is true; its icon button runs the
            // view model's OpenItemsCommand with the item.
            trocaStack.SetBinding(VisualElement.IsVisibleProperty, "ShowComboTroca");
            trocaStack.Children.Add(CreateIconButton("\uF2F1", new Thickness(5, 5), "OpenItemsCommand"));
            trocaStack.Children.Add(new Label
            {
                Text = "Trocar prato",
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold
            });
            actionsRow.Children.Add(trocaStack);

            var estadoStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // All four labels show the same EstadoMarcacao text, and each one is visible only
            // while its own flag is true. The text therefore appears once for each flag that is
            // true at the same time.
            estadoStack.Children.Add(CreateStatusLabel("MostraLabelMarcada"));
            estadoStack.Children.Add(CreateStatusLabel("MostraLabelConsumida"));
            estadoStack.Children.Add(CreateStatusLabel("MostraLabelMarcar"));
            estadoStack.Children.Add(CreateStatusLabel("MostraLabelIndisponivel"));

            // The two booking buttons differ only in glyph. Each shares the visibility flag of the
            // status label it sits beside, and both run MarkCommand.
            var marcarButton = CreateIconButton("\uF111", new Thickness(5, 2), "MarkCommand");
            marcarButton.SetBinding(VisualElement.IsVisibleProperty, "MostraLabelMarcar");
            estadoStack.Children.Add(marcarButton);

            var marcadaButton = CreateIconButton("\uF058", new Thickness(5, 2), "MarkCommand");
            marcadaButton.SetBinding(VisualElement.IsVisibleProperty, "MostraLabelMarcada");
            estadoStack.Children.Add(marcadaButton);

            actionsRow.Children.Add(estadoStack);
            actionsContent.Children.Add(actionsRow);
            actionsFrame.Content = actionsContent;
            actionsGrid.Children.Add(actionsFrame);

            var actionsOverlay = CreateExpiredOverlay();
            // The 10-unit horizontal padding matches actionsFrame. This overlay is given no
            // content, so it only dims the row.
            actionsOverlay.Padding = new Thickness(10, 0);
            actionsGrid.Children.Add(actionsOverlay);

            root.Children.Add(actionsGrid);

            return root;
        }

        /// <summary>
        /// FindAncestorBindingContext walks up the visual tree to the first ancestor whose
        /// BindingContext is a RefeicoesViewModel, and evaluates the path against that context.
        /// Until such an ancestor exists, the binding has no source and the target keeps its
        /// default value.
        /// </summary>
        private static Binding ViewModelBinding(string path)
        {
            return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RefeicoesViewModel)));
        }

        /// <summary>
        /// Looks in the page's own resources first and falls back to the application dictionary. If
        /// the key is missing there, the indexer throws KeyNotFoundException, and the cast throws
        /// if the stored value is not a Color.
        /// </summary>
        private Color ResourceColor(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Color)value;
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// SetAppThemeColor applies the first color in the light theme and the second in the dark
        /// one, and switches when the system theme changes. Both colors are read from resources
        /// once, when this is called.
        /// </summary>
        private void SetThemeBackground(VisualElement element)
        {
            element.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                ResourceColor("LightPancakeBackgroundColor"),
                ResourceColor("DarkPageBackgroundColor"));
        }

        /// <summary>
        /// Returns an empty dimming layer that is visible only while the item's IsExpired is true.
        /// Callers may give it content, as the header does with its caption.
        /// </summary>
        private static CustomFrame CreateExpiredOverlay()
        {
            var overlay = new CustomFrame { BackgroundColor = new Color(0, 0, 0, 0.6) };
            overlay.SetValue(PancakeView.CornerRadiusProperty, new CornerRadius(8));
            overlay.SetBinding(VisualElement.IsVisibleProperty, "IsExpired");
            return overlay;
        }

        private static BoxView CreateSeparator()
        {
            // A 1-unit horizontal line inset 10 units on each side; CreateSeparator is called
            // twice so each separator stack gets its own instance.
            return new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = new Color(0, 0, 0, 0.3137255),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 0)
            };
        }

        private static Label CreateStatusLabel(string visibilityPath)
        {
            // The fixed 35-unit height keeps the status text level with the neighbouring icon
            // buttons in the row.
            var label = new Label
            {
                BackgroundColor = Color.Transparent,
                VerticalTextAlignment = TextAlignment.Center,
                HeightRequest = 35,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Gray,
                FontAttributes = FontAttributes.Bold
            };
            label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            label.SetBinding(Label.TextProperty, "EstadoMarcacao");
            return label;
        }

        /// <summary>
        /// The button's tap command and its parameter are bound in the same way as the card's tap
        /// recognizer: the command comes from the ancestor view model and the parameter is the
        /// item. The padding is set per call, so the swap button and the booking buttons can be
        /// sized differently.
        /// </summary>
        private CustomButton CreateIconButton(string glyph, Thickness padding, string commandPath)
        {
            var button = new CustomButton
            {
                BackgroundColor = ResourceColor("Accent"),
                Padding = padding,
                HorizontalOptions = LayoutOptions.End
            };
            button.SetValue(PancakeView.CornerRadiusProperty, new CornerRadius(10));
            button.SetBinding(CustomButton.TapButtonCommandProperty, ViewModelBinding(commandPath));
            button.SetBinding(CustomButton.TapButtonCommandParameterProperty, new Binding("."));

            var icon = new FontImageSource
            {
                Color = Color.White,
                Size = 15,
                Glyph = glyph
            };
            // A dynamic resource, so the icon's font family follows later changes to the
            // FontAwesomeFontFamily resource, and the glyph is only drawn correctly when that
            // family is defined.
            icon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");

            button.Content = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = icon
            };
            return button;
        }
    }
}
