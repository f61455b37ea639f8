/*
 * Builds in code a modal page for one absence summary, binding its type, day and period totals and
 * per-date list to the view model's Falta, and routes hardware back to GoBackCommand.
 */
using CommunityToolkit.Mvvm.Input;
using dalrabex.ViewModels.Professor;
using Microsoft.Maui.Controls.Shapes;

namespace dalrabex.Views.Professor;

public partial class ResumoFaltasProfessorDetailPage : BaseView
{
    public ResumoFaltasProfessorDetailPage(ResumoFaltasProfessorDetailViewModel vm)
              : base(vm,"falta-resumo-detail")
    {
        InitializeComponent();
    }

    protected override bool OnBackButtonPressed()
    {
        if (BindingContext is BaseViewModel vm)
        {
            vm.GoBackCommand.Execute(null);
            // Returning true stops default back navigation, so only the command closes the page.
            return true;
        }
        return base.OnBackButtonPressed();
    }

    private void InitializeComponent()
    {
        SetBinding(TitleProperty, new Binding("Title"));
        Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

        // Cabeçalho com o tipo de falta
        var tipoLabel = new Label
        {
            Text = "Tipo de Falta",
            FontSize = 12,
            Opacity = 0.8
        };
        tipoLabel.SetAppTheme(Label.TextColorProperty, FindResource("DisciplinaIconBackgroundDark"), FindResource("DisciplinaIconBackgroundLight"));

        var descricaoLabel = new Label
        {
            FontSize = 18,
            FontAttributes = FontAttributes.Bold
        };
        descricaoLabel.SetBinding(Label.TextProperty, new Binding("Falta.DescricaoFalta"));
        descricaoLabel.SetAppTheme(Label.TextColorProperty, FindResource("DisciplinaIconBackgroundDark"), FindResource("DisciplinaIconBackgroundLight"));

        var tipoStack = new StackLayout { Spacing = 4 };
        Grid.SetRow(tipoStack, 0);
        tipoStack.Children.Add(tipoLabel);
        tipoStack.Children.Add(descricaoLabel);

        // Total de dias
        var totalDiasTitulo = new Label
        {
            Text = "Total Dias",
            FontSize = 11,
            HorizontalOptions = LayoutOptions.Center
        };
        totalDiasTitulo.SetAppTheme(Label.TextColorProperty, FindResource("MediumGrayTextLight"), FindResource("DisciplinaIconBackgroundLight"));

        var totalDiasValor = new Label
        {
            FontSize = 24,
            FontAttributes = FontAttributes.Bold,
            HorizontalOptions = LayoutOptions.Center
        };
        totalDiasValor.SetBinding(Label.TextProperty, new Binding("Falta.TotalDias"));
        totalDiasValor.SetAppTheme(Label.TextColorProperty, FindResource("GrauIconBackgroundDark"), FindResource("GrauIconBackgroundLight"));

        var totalDiasStack = new StackLayout { Spacing = 4 };
        totalDiasStack.Children.Add(totalDiasTitulo);
        totalDiasStack.Children.Add(totalDiasValor);

        var totalDiasBorder = new Border
        {
            Padding = new Thickness(12),
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
            Content = totalDiasStack
        };
        Grid.SetColumn(totalDiasBorder, 0);
        totalDiasBorder.SetAppTheme(VisualElement.BackgroundColorProperty, Colors.White, FindResource("DeepBlue"));

        // Total de tempos
        var totalTemposTitulo = new Label
        {
            Text = "Total Tempos",
            FontSize = 11,
            HorizontalOptions = LayoutOptions.Center
        };
        totalTemposTitulo.SetAppTheme(Label.TextColorProperty, FindResource("MediumGrayTextLight"), FindResource("DisciplinaIconBackgroundLight"));

        var totalTemposValor = new Label
        {
            FontSize = 24,
            FontAttributes = FontAttributes.Bold,
            HorizontalOptions = LayoutOptions.Center
        };
        totalTemposValor.SetBinding(Label.TextProperty, new Binding("Falta.TotalTempos"));
        totalTemposValor.SetAppTheme(Label.TextColorProperty, FindResource("SuccessTextLight"), FindResource("SuccessTextDark"));

        var totalTemposStack = new StackLayout { Spacing = 4 };
        totalTemposStack.Children.Add(totalTemposTitulo);
        totalTemposStack.Children.Add(totalTemposValor);

        var totalTemposBorder = new Border
        {
            Padding = new Thickness(12),
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
            Content = totalTemposStack
        };
        Grid.SetColumn(totalTemposBorder, 1);
        totalTemposBorder.SetAppTheme(VisualElement.BackgroundColorProperty, Colors.White, FindResource("DeepBlue"));

        var totaisGrid = new Grid
        {
            ColumnSpacing = 16,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            }
        };
        Grid.SetRow(totaisGrid, 1);
        totaisGrid.Children.Add(totalDiasBorder);
        totaisGrid.Children.Add(totalTemposBorder);

        var resumoGrid = new Grid
        {
            RowSpacing = 12,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        resumoGrid.Children.Add(tipoStack);
        resumoGrid.Children.Add(totaisGrid);

        var resumoBorder = new Border
        {
            Padding = new Thickness(16),
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(12) },
            Content = resumoGrid
        };
        resumoBorder.SetAppTheme(VisualElement.BackgroundColorProperty, FindResource("DisciplinaIconBackgroundLight"), FindResource("DisciplinaIconBackgroundDark"));

        var detalhesTitulo = new Label
        {
            Text = "📋 Detalhes por data",
            FontSize = 16,
            FontAttributes = FontAttributes.Bold,
            Margin = new Thickness(0, 8, 0, 0)
        };

        // Vista vazia
        var vazioIcone = new Label
        {
            Text = "📭",
            FontSize = 64,
            HorizontalOptions = LayoutOptions.Center
        };

        var vazioTitulo = new Label
        {
            Text = "Sem detalhes",
            FontSize = 18,
            FontAttributes = FontAttributes.Bold,
            HorizontalOptions = LayoutOptions.Center
        };
        vazioTitulo.SetAppTheme(Label.TextColorProperty, FindResource("MediumGrayTextLight"), FindResource("LightGrayTextDark"));

        var vazioTexto = new Label
        {
            Text = "Não existem detalhes para esta falta.",
            FontSize = 14,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center
        };
        vazioTexto.SetAppTheme(Label.TextColorProperty, FindResource("LightGrayTextLight"), FindResource("MediumGrayTextDark"));

        var vazioStack = new StackLayout
        {
            Padding = new Thickness(40),
            VerticalOptions = LayoutOptions.Center,
            Spacing = 16
        };
        vazioStack.Children.Add(vazioIcone);
        vazioStack.Children.Add(vazioTitulo);
        vazioStack.Children.Add(vazioTexto);

        var detalhesCollection = new CollectionView
        {
            ItemTemplate = new DataTemplate(CreateDetalheTemplate),
            EmptyView = vazioStack
        };
        detalhesCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Falta.DetalheDoRegisto"));

        var mainStack = new StackLayout
        {
            Padding = new Thickness(16),
            Spacing = 16
        };
        mainStack.Children.Add(resumoBorder);
        mainStack.Children.Add(detalhesTitulo);
        mainStack.Children.Add(detalhesCollection);

        var scrollView = new ScrollView { Content = mainStack };

        var contentView = new ContentView
        {
            ControlTemplate = (ControlTemplate)FindResource("PageHeaderCardCloseBaseTemplate"),
            Content = scrollView
        };

        Content = contentView;
    }

    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        // Falls back to application resources; unknown keys yield null.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
