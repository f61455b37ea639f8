/*
 * The menu entries an ItemCard can stand for, held in its Type.
 */
namespace dalrabex.Enums
{
    public enum MenuEnumeration
    {
        UsarCartao,
        SaldoMovimentos,
        ConsultarAcesso,
        Picagens,
        Ausencias,
        Ferias,
        AppMoodle,
        AppAcademica,
    }
}
