/*
 * Builds the MBWay payment page in code: order items, total and payment-method cards scroll under
 * a header, with the phone and save-number rows shown only when the selected mode equals MBWAY,
 * and a confirm button bound to the view model's command.
 */
using dalrabex.CustomControls;
using dalrabex.Enums;
using dalrabex.ViewModels.Carregamentos;
using dalrabex.Views.Templates;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    public partial class MBWayPaymentPage : BaseView
    {
        /// <summary>
        /// Kept so the save label's trigger can bind to its IsChecked, making the label bold italic
        /// when checked.
        /// </summary>
        private CheckBox checkBox;

        private void InitializeComponent()
        {
            var resources = Application.Current.Resources;

            SetBinding(TitleProperty, new Binding("Title"));
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsLoading", BindingMode.TwoWay));

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var header = new PageHeaderBaseTemplate();
            Grid.SetRow(header, 0);
            grid.Children.Add(header);

            var scrollView = new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(scrollView, 1);

            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(10, 10),
                Spacing = 10
            };

            content.Children.Add(new Label { Text = "Detalhes da Encomenda", HorizontalOptions = LayoutOptions.Start });

            var itemsCard = CreateCard(resources);
            var itemsView = new CollectionView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = new DataTemplate(CreateRefeicaoTemplate)
            };
            itemsView.SetBinding(ItemsView.ItemsSourceProperty, "Refeicoes");
            itemsView.SetBinding(VisualElement.HeightRequestProperty, "RowsHeigth");
            itemsCard.Content = itemsView;
            content.Children.Add(itemsCard);

            content.Children.Add(new CustomLabel { Text = "Valor a Pagar", HorizontalOptions = LayoutOptions.Start });

            var totalCard = CreateCard(resources);
            var totalLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 15,
                HeightRequest = 30
            };

            var totalIcon = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit
            };
            var iconSource = new FontImageSource
            {
                Color = (Color)resources["Accent"],
                Size = 20,
                Glyph = "\uF571"
            };
            iconSource.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
            totalIcon.Source = iconSource;
            totalLayout.Children.Add(totalIcon);

            totalLayout.Children.Add(new CustomLabel
            {
                TextColor = (Color)resources["Accent"],
                FontAttributes = FontAttributes.Bold,
                Text = "Total",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            });

            var totalValue = new CustomLabel
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            totalValue.SetBinding(Label.TextProperty, new Binding("Montante", stringFormat: "{0:N}€"));
            totalLayout.Children.Add(totalValue);

            totalCard.Content = totalLayout;
            content.Children.Add(totalCard);

            content.Children.Add(new Label { Text = "Método de pagamento", HorizontalOptions = LayoutOptions.Start });

            var paymentCard = CreateCard(resources);
            var paymentLayout = new StackLayout { Orientation = StackOrientation.Vertical };

            var paymentCombo = new CustomCombo();
            paymentCombo.SetBinding(CustomCombo.FirstImageSourceProperty, "ModoDeCarregamentoSelected.Image");
            paymentCombo.SetBinding(CustomCombo.TextProperty, "ModoDeCarregamentoSelected.Text");
            paymentCombo.SetBinding(CustomCombo.CommandProperty, "OpenItemsCommand");
            paymentLayout.Children.Add(paymentCombo);

            var phoneLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            phoneLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "ModoDeCarregamentoSelected.Modo",
                converter: (IValueConverter)resources["EqualConverter"],
                converterParameter: ModoPagamento.MBWAY));

            var phoneEntry = new Entry
            {
                Placeholder = "Introduza o número de telemóvel",
                VerticalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40,
                Keyboard = Keyboard.Telephone
            };
            phoneEntry.SetBinding(Entry.TextProperty, "Telefone");
            phoneEntry.Behaviors.Add(new MaskedBehavior { Mask = "XXX XXX XXX" });
            phoneLayout.Children.Add(phoneEntry);
            paymentLayout.Children.Add(phoneLayout);

            var saveLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 20
            };
            saveLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "ModoDeCarregamentoSelected.Modo",
                converter: (IValueConverter)resources["EqualConverter"],
                converterParameter: ModoPagamento.MBWAY));

            checkBox = new CheckBox
            {
                StyleId = "checkBox",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            checkBox.SetBinding(CheckBox.IsCheckedProperty, "SavePrefs");
            saveLayout.Children.Add(checkBox);

            var saveLabel = new CustomLabel
            {
                Text = "Guardar este número para pagamentos futuros",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            var checkedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsChecked", source: checkBox),
                Value = true
            };
            checkedTrigger.Setters.Add(new Setter
            {
                Property = Label.FontAttributesProperty,
                Value = FontAttributes.Italic | FontAttributes.Bold
            });
            saveLabel.Triggers.Add(checkedTrigger);
            saveLayout.Children.Add(saveLabel);
            paymentLayout.Children.Add(saveLayout);

            paymentCard.Content = paymentLayout;
            content.Children.Add(paymentCard);

            scrollView.Content = content;
            grid.Children.Add(scrollView);

            var confirmButton = new CustomButton
            {
                BackgroundColor = (Color)resources["Accent"],
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(confirmButton, 2);
            confirmButton.SetBinding(CustomButton.TapButtonCommandProperty, "ClickCarregarMBWayCommand");
            confirmButton.SetValue(CustomButton.TextButtonProperty, "Confirmar");
            grid.Children.Add(confirmButton);

            refreshView.Content = grid;
            Content = refreshView;
        }

        private static CustomFrame CreateCard(ResourceDictionary resources)
        {
            var card = new CustomFrame
            {
                Padding = new Thickness(10),
                Margin = new Thickness(0, 5),
                CornerRadius = new CornerRadius(15, 5, 15, 15)
            };
            // The card background follows the app theme, using the light resource in light mode
            // and the dark one in dark mode.
            card.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                (Color)resources["LightPancakeBackgroundColor"],
                (Color)resources["DarkPageBackgroundColor"]);
            return card;
        }
    }
}
