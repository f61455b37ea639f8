/*
 * Builds the page's UI in code: a five-row grid holding a header, a menu link, week arrows, a
 * combo, a grouped refreshable list and a finish button, each bound to view-model properties and
 * commands.
 */
using Microsoft.AppCenter.Crashes;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;

using dalrabex.CustomControls;
using dalrabex.Models;
using dalrabex.Views.Templates;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    public partial class RefeicoesCompraDinheiroPage : BaseView
    {
        /// <summary>
        /// Row 3 is star-sized, so the list fills the space left by the fixed and auto rows; the
        /// week arrows send "-1" or "1" to RefreshCommand on the nearest
        /// RefeicoesCompraDinheiroViewModel context.
        /// </summary>
        private void InitializeComponent()
        {
            object Resource(string key) =>
                Resources != null && Resources.TryGetValue(key, out var value)
                    ? value
                    : Application.Current.Resources[key];

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("BrowseItemsPage", this);
            if (StyleId == null)
                StyleId = "BrowseItemsPage";

            var refeicoesListView = new CollectionView();
            nameScope.RegisterName("RefeicoesListView", refeicoesListView);
            if (refeicoesListView.StyleId == null)
                refeicoesListView.StyleId = "RefeicoesListView";

            BrowseItemsPage = this;
            RefeicoesListView = refeicoesListView;

            SetBinding(Page.TitleProperty, new Binding("Title"));
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });

            var header = new PageHeaderCardCloseBaseTemplate();
            Grid.SetRow(header, 0);
            grid.Children.Add(header);

            // Menu link
            var ementaButton = new CustomButton
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(2),
                HeightRequest = 20
            };
            Grid.SetRow(ementaButton, 1);
            ementaButton.SetBinding(CustomButton.TapButtonCommandProperty, new Binding("OpenEmentaCommand"));
            ementaButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("ThirdPartyEmentas", converter: (IValueConverter)Resource("IsNotNullOrEmptyConverter")));

            var ementaLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(15, 0, 15, 0)
            };
            ementaLayout.Children.Add(new CustomLabel
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = (Color)Resource("Accent"),
                TextDecorations = TextDecorations.Underline,
                Text = "Consultar ementa",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            var ementaIcon = new FontImageSource
            {
                Color = (Color)Resource("Accent"),
                Size = 15,
                Glyph = "\uF2E7"
            };
            ementaIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
            ementaLayout.Children.Add(new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = ementaIcon
            });
            ementaButton.Content = ementaLayout;
            grid.Children.Add(ementaButton);

            // Week navigation and canteen selection
            var filterLayout = new StackLayout();
            Grid.SetRow(filterLayout, 2);

            var weekGrid = new Grid();
            weekGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            weekGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            var previousButton = new CustomButton
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 10, 0, 5),
                BackgroundColor = Color.Transparent
            };
            previousButton.SetValue(Xamarin.Forms.PancakeView.PancakeView.CornerRadiusProperty, new CornerRadius(10));
            Grid.SetColumn(previousButton, 0);
            previousButton.SetBinding(CustomButton.TapButtonCommandProperty,
                new Binding("RefreshCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RefeicoesCompraDinheiroViewModel))));
            previousButton.SetValue(CustomButton.TapButtonCommandParameterProperty, "-1");

            var previousIcon = new FontImageSource
            {
                Color = (Color)Resource("IconsColor"),
                Size = 30,
                Glyph = "\uF053"
            };
            previousIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
            previousButton.Content = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = previousIcon
            };
            weekGrid.Children.Add(previousButton);

            var weekLabel = new Label
            {
                Margin = new Thickness(0, 10, 0, 5),
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(weekLabel, 1);
            weekLabel.SetBinding(Label.TextProperty,
                new Binding("Semana", converter: (IValueConverter)Resource("ToUpperConverter")));
            weekGrid.Children.Add(weekLabel);

            var nextButton = new CustomButton
            {
                Margin = new Thickness(0, 10, 10, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            nextButton.SetValue(Xamarin.Forms.PancakeView.PancakeView.CornerRadiusProperty, new CornerRadius(10));
            Grid.SetColumn(nextButton, 2);
            nextButton.SetBinding(CustomButton.TapButtonCommandProperty,
                new Binding("RefreshCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RefeicoesCompraDinheiroViewModel))));
            nextButton.SetValue(CustomButton.TapButtonCommandParameterProperty, "1");

            var nextIcon = new FontImageSource
            {
                Color = (Color)Resource("IconsColor"),
                Size = 30,
                Glyph = "\uF054"
            };
            nextIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontAwesomeFontFamily");
            nextButton.Content = new Image
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = nextIcon
            };
            weekGrid.Children.Add(nextButton);

            filterLayout.Children.Add(weekGrid);

            var refeitorioCombo = new CustomCombo
            {
                Margin = new Thickness(5, 0, 5, 0)
            };
            refeitorioCombo.SetBinding(CustomCombo.TextProperty, new Binding("RefeitorioSelected.Name"));
            refeitorioCombo.SetBinding(CustomCombo.CommandProperty,
                new Binding("OpenItemsCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(RefeicoesCompraDinheiroViewModel))));
            filterLayout.Children.Add(refeitorioCombo);

            grid.Children.Add(filterLayout);

            // Meals list
            var refreshView = new RefreshView();
            Grid.SetRow(refreshView, 3);
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("LoadItemsCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsLoading", BindingMode.TwoWay));

            refeicoesListView.SelectionMode = SelectionMode.None;
            refeicoesListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Refeicoes"));
            refeicoesListView.IsGrouped = true;

            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, refeicoesListView, refreshView, grid, this };
            refeicoesListView.ItemTemplate = itemTemplate;

            var groupHeaderTemplateLoader = new GroupHeaderTemplateLoader { root = this };
            var groupHeaderTemplate = new DataTemplate(groupHeaderTemplateLoader.LoadDataTemplate);
            groupHeaderTemplateLoader.parentValues = new object[] { groupHeaderTemplate, refeicoesListView, refreshView, grid, this };
            refeicoesListView.GroupHeaderTemplate = groupHeaderTemplate;

            refreshView.Content = refeicoesListView;
            grid.Children.Add(refreshView);

            // Finish purchase
            var finishButton = new CustomButton
            {
                BackgroundColor = (Color)Resource("Accent"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(finishButton, 4);
            finishButton.SetBinding(CustomButton.TextButtonProperty, new Binding("TotalSelected", stringFormat: "Finalizar {0}"));
            finishButton.SetBinding(CustomButton.TapButtonCommandProperty, new Binding("MarkPayCommand"));
            grid.Children.Add(finishButton);

            Content = grid;
        }
    }
}
