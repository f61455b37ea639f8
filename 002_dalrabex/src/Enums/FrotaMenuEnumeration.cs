/*
 * Gives the four menu entries fixed integer values from one through four.
 */
namespace dalrabex.Enums
{
    public enum FrotaMenuEnumeration
    {
        IniciarViagem = 1,
         Danos = 2,
        ReportarDanos = 3,
        Operacoes = 4,

    }
}
