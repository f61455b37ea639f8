/*
 * Enumerates balance kinds by explicit numeric code; Seleccionar uses -1000, kept apart from every
 * positive value.
 */
namespace dalrabex.Enums
{
    public enum TipoDeSaldo
    {
        Seleccionar = -1000,
        Normal = 1,
        Subsidiada = 3,
        Artigos_de_apoio = 4,
        Livros = 5,
        AutoConsumo = 6,
        Suplementos = 7,
        VisitasEstudo = 8,
        SIGA = 9,
        PaperCut = 101,
    }
}
