/*
 * The kind of top-up a CarregamentosList entry carries in Tipo.
 */
namespace dalrabex.Enums
{
    public enum TiposCarregamentosMultibanco
    {
        ReferenciaMB,
        MBWay,
        PayShop,
        ReferenciaMBAno
    }
}
