/*
 * Builds in code the view for one weekday entry: a bordered row with the formatted date on the
 * left and a tappable box on the right showing the selected time slot. The labels bind to the
 * inherited item's DataFormatada and TempoSelecionado.Name. Tapping the box runs OpenTemposCommand
 * on the nearest ancestor ComunicarFaltaProfessorViewModel, passing the item itself. Theme colours
 * come from FindStaticResource, which checks page resources before application resources.
 */
using dalrabex.Helpers;
using dalrabex.Models.Professor;
using dalrabex.ViewModels.Professor;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;

namespace dalrabex.Views.Professor;

/// <summary>
/// Página de comunicação de falta do professor.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ComunicarFaltaProfessorPage : BaseView
{
    /// <summary>
    /// Cria o item de um dia da semana, com a data e a seleção de tempos.
    /// </summary>
    private View CreateDiaSemanaItemView()
    {
        var dataLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            FontSize = 13,
            FontAttributes = FontAttributes.Bold
        };
        // Column indexes apply to the grid each element is added to, so column 0 here is the fixed
        // 100-wide date column of itemGrid.
        Grid.SetColumn(dataLabel, 0);
        dataLabel.SetBinding(Label.TextProperty, new Binding(nameof(DiaSemanaModel.DataFormatada)));

        var temposLabel = new Label
        {
            Text = "Tempos:",
            FontSize = 12,
            VerticalOptions = LayoutOptions.Center
        };
        // Unlike dataLabel, this column 0 belongs to the inner temposGrid.
        Grid.SetColumn(temposLabel, 0);
        temposLabel.SetAppTheme(Label.TextColorProperty, FindStaticResource("MediumGrayTextLight"), FindStaticResource("LightGrayTextDark"));

        var tempoSelecionadoLabel = new Label
        {
            FontSize = 13,
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetColumn(tempoSelecionadoLabel, 1);
        // The nested path shows the Name of whatever slot is currently selected.
        tempoSelecionadoLabel.SetBinding(Label.TextProperty, new Binding("TempoSelecionado.Name"));

        var setaImage = new Image
        {
            VerticalOptions = LayoutOptions.Center,
            Source = new FontImageSource
            {
                Color = FindStaticResource("IconsColor") as Color,
                FontFamily = "MaterialDesignIconFonts",
                Size = 20,
                Glyph = "\uF140"
            }
        };
        Grid.SetColumn(setaImage, 2);

        // The auto columns fit the caption and the arrow, and the star column gives the selected
        // name all the remaining width.
        var temposGrid = new Grid
        {
            ColumnSpacing = 8,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = GridLength.Auto }
            }
        };
        temposGrid.Children.Add(temposLabel);
        temposGrid.Children.Add(tempoSelecionadoLabel);
        temposGrid.Children.Add(setaImage);

        var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
        // The item's own context is the day model, so the command is looked up on the first
        // ancestor whose BindingContext is the page's view model.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
            new Binding("OpenTemposCommand",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(ComunicarFaltaProfessorViewModel))));
        // "." passes the bound day item, so the command knows which day's times to open.
        tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

        var temposBorder = new Border
        {
            Padding = new Thickness(10, 8),
            StrokeThickness = 1,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6) },
            Content = temposGrid
        };
        Grid.SetColumn(temposBorder, 1);
        temposBorder.SetAppTheme(VisualElement.BackgroundColorProperty, FindStaticResource("CardLight"), FindStaticResource("CardDark"));
        temposBorder.SetAppTheme(Border.StrokeProperty, FindStaticResource("LightGrayTextLight"), FindStaticResource("MediumGrayTextDark"));
        // The gesture sits only on the time box, so tapping the date area does nothing.
        temposBorder.GestureRecognizers.Add(tapGesture);

        var itemGrid = new Grid
        {
            ColumnSpacing = 12,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(100) },
                new ColumnDefinition { Width = GridLength.Star }
            }
        };
        itemGrid.Children.Add(dataLabel);
        itemGrid.Children.Add(temposBorder);

        var itemBorder = new Border
        {
            Margin = new Thickness(0, 0, 0, 8),
            Padding = new Thickness(12),
            StrokeThickness = 1,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
            Content = itemGrid
        };
        itemBorder.SetAppTheme(VisualElement.BackgroundColorProperty, FindStaticResource("ItemBackgroundLight"), FindStaticResource("ItemBackgroundDark"));
        itemBorder.SetAppTheme(Border.StrokeProperty, FindStaticResource("BorderLight"), FindStaticResource("BorderDark"));

        return itemBorder;
    }

    /// <summary>
    /// Looks the key up in the page's own resources, then in the application's, and returns null if
    /// neither has it.
    /// </summary>
    private object FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        // With no current application, the null-conditional gives null, which is not true, so the
        // method returns null.
        return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
    }
}
