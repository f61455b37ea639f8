/*
 * Builds the page from a supplied view model, which the base view receives before anything else
 * runs.
 */
using CommunityToolkit.Maui.Core;
using dalrabex.Models.Professor;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor;

public partial class MarcarFaltaPage : BaseView
{
    public MarcarFaltaPage(MarcarFaltaViewModel viewModel) : base(viewModel)
    {
        // Creates the controls declared in the page's XAML markup.
        InitializeComponent();
    }
}
