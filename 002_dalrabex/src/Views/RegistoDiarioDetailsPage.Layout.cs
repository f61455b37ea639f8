/*
 * Builds the page in code: a fixed header above a refreshable scroll of aspect, reaction and
 * notice panels.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.Models;
using dalrabex.ViewModels;
using dalrabex.Utils;
using dalrabex.Services;
using dalrabex.Selector;
using dalrabex.Views.Templates;
using Xamarin.Forms.PancakeView;

namespace dalrabex.Views
{
    public partial class RegistoDiarioDetailsPage : BaseView
    {
        /// <summary>
        /// Each loader gets parentValues after its DataTemplate is created, because that template
        /// is the array's first entry.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            var registoIsNotTextoLoader = new RegistoIsNotTextoTemplateLoader { root = this };
            var registoIsNotTextoTemplate = new DataTemplate(registoIsNotTextoLoader.LoadDataTemplate);
            registoIsNotTextoLoader.parentValues = new object[] { registoIsNotTextoTemplate, resources, this };
            resources.Add("registoIsNotTextoTemplate", registoIsNotTextoTemplate);

            var registoIsTextoLoader = new RegistoIsTextoTemplateLoader { root = this };
            var registoIsTextoTemplate = new DataTemplate(registoIsTextoLoader.LoadDataTemplate);
            registoIsTextoLoader.parentValues = new object[] { registoIsTextoTemplate, resources, this };
            resources.Add("registoIsTextoTemplate", registoIsTextoTemplate);

            var templateSelector = new RegistoDiarioTemplateSelector
            {
                RegistoIsNotTexto = registoIsNotTextoTemplate,
                RegistoIsTexto = registoIsTextoTemplate
            };
            resources.Add("RegistoDiarioTemplateSelector", templateSelector);

            SetBinding(TitleProperty, new Binding("Title"));
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            var appResources = Application.Current.Resources;
            var listIsNotNullOrEmptyConverter = (IValueConverter)appResources["ListIsNotNullOrEmptyConverter"];
            var invertedBoolConverter = (IValueConverter)appResources["InvertedBoolConverter"];
            var isNotNullOrEmptyConverter = (IValueConverter)appResources["IsNotNullOrEmptyConverter"];
            var lightPancakeBackgroundColor = (Color)appResources["LightPancakeBackgroundColor"];
            var darkPageBackgroundColor = (Color)appResources["DarkPageBackgroundColor"];

            var accentColor = Color.FromHex("#2F75B5");
            var headerBackgroundColor = Color.FromHex("#F1F1F1");
            var viewModelSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RegistoDiarioDetailsViewModel));

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var header = new PageHeaderBaseTemplate();
            Grid.SetRow(header, 0);
            rootGrid.Children.Add(header);

            var refreshView = new RefreshView();
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("LoadItemsCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsLoading", BindingMode.TwoWay));

            var scrollView = new ScrollView
            {
                Padding = new Thickness(10, 5, 10, 5),
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var mainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill
            };

            // Assessed aspects header
            var aspetosPancake = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                CornerRadius = new CornerRadius(3),
                Margin = new Thickness(5, 0, 5, 0),
                Shadow = new DropShadow { Color = accentColor, Offset = new Point(1, 1), BlurRadius = 1f }
            };
            aspetosPancake.SetBinding(VisualElement.IsVisibleProperty, new Binding("RegistoDiarioDescritor", converter: listIsNotNullOrEmptyConverter));
            aspetosPancake.SetAppThemeColor(VisualElement.BackgroundColorProperty, lightPancakeBackgroundColor, darkPageBackgroundColor);

            var aspetosRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0), Padding = new Thickness(0) };
            var aspetosColumn = new StackLayout { Orientation = StackOrientation.Vertical, Margin = new Thickness(0), Padding = new Thickness(0) };

            var aspetosGrid = new Grid
            {
                BackgroundColor = headerBackgroundColor,
                Padding = new Thickness(10),
                WidthRequest = 400,
                Margin = new Thickness(-6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            aspetosGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            aspetosGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
            aspetosGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            var aspetosTitleStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(aspetosTitleStack, 0);
            aspetosTitleStack.Children.Add(new Label { TextColor = Color.Black, Text = "Aspetos avaliados" });
            aspetosGrid.Children.Add(aspetosTitleStack);

            var enviarReacaoStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(enviarReacaoStack, 1);
            enviarReacaoStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("MostraReacao", converter: invertedBoolConverter));
            enviarReacaoStack.Children.Add(new Label { TextColor = Color.Black, Text = "Enviar reação:" });
            aspetosGrid.Children.Add(enviarReacaoStack);

            var enviarReacaoButtonStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetColumn(enviarReacaoButtonStack, 2);
            enviarReacaoButtonStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("MostraReacao", converter: invertedBoolConverter));

            var enviarReacaoButton = new ImageButton
            {
                WidthRequest = 30,
                HeightRequest = 30,
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFill,
                Source = "gray_addcircle.png"
            };
            enviarReacaoButton.SetBinding(ImageButton.CommandProperty, new Binding("EnviarReacaoCommand", source: viewModelSource));
            enviarReacaoButtonStack.Children.Add(enviarReacaoButton);
            aspetosGrid.Children.Add(enviarReacaoButtonStack);

            aspetosColumn.Children.Add(aspetosGrid);
            aspetosRow.Children.Add(aspetosColumn);
            aspetosPancake.Content = aspetosRow;
            mainStack.Children.Add(aspetosPancake);

            // Assessed aspects list
            var descritoresStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(10)
            };

            var descritoresList = new CollectionView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                ItemTemplate = templateSelector,
                SelectionMode = SelectionMode.None
            };
            descritoresList.SetBinding(VisualElement.HeightRequestProperty, new Binding("RowHeigth"));
            descritoresList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("RegistoDiarioDescritor"));
            descritoresStack.Children.Add(descritoresList);
            mainStack.Children.Add(descritoresStack);

            // Reaction already sent
            var reacaoPancake = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.White,
                CornerRadius = new CornerRadius(3),
                Margin = new Thickness(5, 0, 5, 0),
                Shadow = new DropShadow { Color = accentColor, Offset = new Point(1, 1), BlurRadius = 1f }
            };
            reacaoPancake.SetBinding(VisualElement.IsVisibleProperty, new Binding("MostraReacao"));

            var reacaoRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0), Padding = new Thickness(0) };
            reacaoRow.Children.Add(new BoxView { Color = accentColor, WidthRequest = 4, Margin = new Thickness(0) });

            var reacaoContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill
            };

            var reacaoGrid = new Grid
            {
                Padding = new Thickness(10),
                Margin = new Thickness(-6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            reacaoGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, lightPancakeBackgroundColor, darkPageBackgroundColor);
            reacaoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            reacaoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            reacaoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            var reacaoLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(reacaoLabel, 0);
            reacaoLabel.SetBinding(Label.TextProperty, new Binding("Reacao"));
            reacaoGrid.Children.Add(reacaoLabel);
            reacaoContent.Children.Add(reacaoGrid);

            var comentarioStack = new StackLayout
            {
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var comentarioLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            comentarioLabel.SetBinding(Label.TextProperty, new Binding("Comentario"));
            comentarioStack.Children.Add(comentarioLabel);
            reacaoContent.Children.Add(comentarioStack);

            reacaoRow.Children.Add(reacaoContent);
            reacaoPancake.Content = reacaoRow;
            mainStack.Children.Add(reacaoPancake);

            // Notice
            var cartazPancake = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                CornerRadius = new CornerRadius(3),
                Margin = new Thickness(5, 0, 5, 0),
                Shadow = new DropShadow { Color = accentColor, Offset = new Point(1, 1), BlurRadius = 1f }
            };
            cartazPancake.SetBinding(VisualElement.IsVisibleProperty, new Binding("MostraCartaz"));
            cartazPancake.SetAppThemeColor(VisualElement.BackgroundColorProperty, lightPancakeBackgroundColor, darkPageBackgroundColor);

            var cartazRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0), Padding = new Thickness(0) };
            cartazRow.Children.Add(new BoxView { Color = accentColor, WidthRequest = 4, Margin = new Thickness(0) });

            var cartazContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill
            };

            var cartazHeaderGrid = new Grid
            {
                Padding = new Thickness(10),
                BackgroundColor = headerBackgroundColor,
                Margin = new Thickness(-6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            cartazHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            cartazHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            cartazHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            var cartazTitleLabel = new Label
            {
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Cartaz"
            };
            Grid.SetColumn(cartazTitleLabel, 0);
            cartazHeaderGrid.Children.Add(cartazTitleLabel);

            var downloadCartazButton = new ImageButton
            {
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                BackgroundColor = Color.Transparent,
                Aspect = Aspect.AspectFill,
                Source = "download.png"
            };
            Grid.SetColumn(downloadCartazButton, 1);
            downloadCartazButton.SetBinding(ImageButton.CommandProperty, new Binding("DownloadCartazCommand", source: viewModelSource));
            cartazHeaderGrid.Children.Add(downloadCartazButton);
            cartazContent.Children.Add(cartazHeaderGrid);

            var cartazTextStack = new StackLayout
            {
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var tituloLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontAttributes = FontAttributes.Bold
            };
            tituloLabel.SetBinding(Label.TextProperty, new Binding("RegistoDiario.Cartaz.Titulo"));
            cartazTextStack.Children.Add(tituloLabel);

            var descricaoLabel = new Label { HorizontalOptions = LayoutOptions.FillAndExpand };
            descricaoLabel.SetBinding(Label.TextProperty, new Binding("RegistoDiario.Cartaz.Descricao"));
            cartazTextStack.Children.Add(descricaoLabel);
            cartazContent.Children.Add(cartazTextStack);

            var linkStack = new StackLayout
            {
                Padding = new Thickness(10),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var verLinkButton = new ImageButton
            {
                WidthRequest = 30,
                HeightRequest = 30,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                Source = "linkimage.png"
            };
            verLinkButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("RegistoDiario.Cartaz.NomeUrl", converter: isNotNullOrEmptyConverter));
            verLinkButton.SetBinding(ImageButton.CommandProperty, new Binding("VerLinkCommand", source: viewModelSource));
            linkStack.Children.Add(verLinkButton);

            var linkLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextDecorations = TextDecorations.Underline
            };
            linkLabel.SetBinding(Label.TextProperty, new Binding("RegistoDiario.Cartaz.NomeUrl"));

            var linkTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            linkTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("LinkToCommand", source: viewModelSource));
            linkTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("RegistoDiario.Cartaz.Url"));
            linkLabel.GestureRecognizers.Add(linkTap);
            linkStack.Children.Add(linkLabel);
            cartazContent.Children.Add(linkStack);

            var imagensList = new CollectionView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    Span = 2,
                    VerticalItemSpacing = 10,
                    HorizontalItemSpacing = 10
                }
            };
            imagensList.SetBinding(VisualElement.HeightRequestProperty, new Binding("RowHeigthImages"));
            imagensList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("RegistoDiario.Cartaz.Imagens"));
            cartazContent.Children.Add(imagensList);

            var anexosHeaderGrid = new Grid
            {
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            anexosHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            anexosHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            anexosHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            cartazContent.Children.Add(anexosHeaderGrid);

            var anexosStack = new StackLayout
            {
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var anexosList = new CollectionView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    VerticalItemSpacing = 10,
                    HorizontalItemSpacing = 10
                }
            };
            anexosList.SetBinding(VisualElement.HeightRequestProperty, new Binding("RowHeigthAnexos"));
            anexosList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("RegistoDiario.Cartaz.Anexos"));
            anexosStack.Children.Add(anexosList);
            cartazContent.Children.Add(anexosStack);

            cartazRow.Children.Add(cartazContent);
            cartazPancake.Content = cartazRow;
            mainStack.Children.Add(cartazPancake);

            scrollView.Content = mainStack;
            refreshView.Content = scrollView;
            rootGrid.Children.Add(refreshView);

            var imagensLoader = new CartazImagensTemplateLoader { root = this };
            var imagensTemplate = new DataTemplate(imagensLoader.LoadDataTemplate);
            imagensLoader.parentValues = new object[] { imagensTemplate, imagensList, cartazContent, cartazRow, cartazPancake, mainStack, scrollView, refreshView, rootGrid, this };
            imagensList.ItemTemplate = imagensTemplate;

            var anexosLoader = new CartazAnexosTemplateLoader { root = this };
            var anexosTemplate = new DataTemplate(anexosLoader.LoadDataTemplate);
            anexosLoader.parentValues = new object[] { anexosTemplate, anexosList, anexosStack, cartazContent, cartazRow, cartazPancake, mainStack, scrollView, refreshView, rootGrid, this };
            anexosList.ItemTemplate = anexosTemplate;

            BrowseItemsPage = this;
            RegistoDiarioDetailsListView = descritoresList;
            PageView = imagensList;

            Content = rootGrid;
        }
    }
}
