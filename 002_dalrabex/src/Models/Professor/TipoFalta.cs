/*
 * Absence type codes, numbered one to six plus ninety-nine.
 */
namespace dalrabex.Models.Professor
{
    public enum TipoFalta
    {
        I = 1,
        M = 2,
        D = 3,
        J = 4,
        P = 5,
        TPC = 6,
        PP = 99
    }
}
