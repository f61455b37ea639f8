/*
 * The payment mode a CarregamentosList entry carries in Modo.
 */
namespace dalrabex.Enums
{
    public enum ModoPagamento
    {
        MBWAY,
        ReferenciaMB
    }
}
