/*
 * Builds the page in code: a grid of students from the bound FaltaAlunoInovar list sits above a
 * "Guardar" button that runs SaveCommand and is enabled by CanEdit. Bindings resolve against
 * whatever BindingContext the page gets.
 */
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class MarcarFaltaPage : BaseView
{
    public MarcarFaltaPage()
    {
        InitializeComponent();
        // Runs after InitializeComponent, so this layout replaces any Content set there.
        Content = CreateContent();
    }

    private View CreateContent()
    {
        var alunosLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical);
        // The column count follows GridSpan.
        alunosLayout.SetBinding(GridItemsLayout.SpanProperty, nameof(MarcarFaltaViewModel.GridSpan));

        var alunosView = new CollectionView
        {
            ItemsLayout = alunosLayout
        };
        alunosView.SetBinding(ItemsView.ItemsSourceProperty, nameof(MarcarFaltaViewModel.FaltaAlunoInovar));

        var saveButton = new Button
        {
            Text = "Guardar"
        };
        saveButton.SetBinding(Button.CommandProperty, nameof(MarcarFaltaViewModel.SaveCommand));
        saveButton.SetBinding(IsEnabledProperty, nameof(MarcarFaltaViewModel.CanEdit));

        // The star row takes the leftover height and the Auto row fits the button, which keeps it
        // at the bottom.
        var grid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Star },
                new RowDefinition { Height = GridLength.Auto }
            }
        };
        grid.Add(alunosView, 0, 0);
        grid.Add(saveButton, 0, 1);

        return grid;
    }
}
