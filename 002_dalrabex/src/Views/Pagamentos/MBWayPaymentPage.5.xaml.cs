using dalrabex.Models.Sige;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos;

/// <summary>
/// Página de pagamento para MBWAY
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MBWayPaymentPage : BaseView
{
    #region Members
    private readonly RefeicoesInfo _refeicao; 
    #endregion

    #region Constructor
    public MBWayPaymentPage(RefeicoesInfo refeicao)
    {
        // Must run first so the XAML-named elements used below, such as Tab1Btn, exist.
        InitializeComponent();
        vm.Refeicao = refeicao;

        // Any string-typed "Aleluia" message switches this page to its first tab.
        MessagingCenter.Subscribe<string>(this, "Aleluia", (sender) =>
        {
            Tab1Btn.TriggerClick();
        });
    } 
    #endregion
}
