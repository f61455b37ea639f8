/*
 * Popup that displays the given last-update text and closes with a bool result telling the caller
 * which button was pressed.
 */
using CommunityToolkit.Maui.Views;

namespace dalrabex.Views.Popups;

public partial class AtualizacaoCardPopup : Popup
{
    public AtualizacaoCardPopup(string dataUltimaAtualizacao)
    {
        InitializeComponent();

        DataLabel.Text = dataUltimaAtualizacao;
    }

    private void OnMaisTardeClicked(object sender, EventArgs e)
    {
        // False here, true from the other button.
        Close(false);
    }

    private void OnAtualizarClicked(object sender, EventArgs e)
    {
        Close(true);
    }
}
