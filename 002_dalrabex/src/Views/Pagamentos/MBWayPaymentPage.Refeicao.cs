/*
 * Lets the MBWAY payment page be opened for a given meal, which it keeps and passes to its view
 * model.
 */
using dalrabex.Models.Sige;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos;

/// <summary>
/// Página de pagamento para MBWAY
/// </summary>
public partial class MBWayPaymentPage : BaseView
{
    #region Members
    private readonly RefeicoesInfo _refeicao; 
    #endregion

    #region Constructor
    /// <summary>
    /// Runs the parameterless constructor first, and only then stores the meal.
    /// </summary>
    public MBWayPaymentPage(RefeicoesInfo refeicao) : this()
    {
        _refeicao = refeicao;
        _viewModel.Refeicao = refeicao;
    } 
    #endregion
}
