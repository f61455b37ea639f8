/*
 * The categories of an assessment detail, held in AvaliacaoDetails.Tipo.
 */
namespace dalrabex.Enums
{
    public enum CategoriasDetalhesAvaliacao
    {
        Dominio,
        Sintese,
        Nota
    }
}
