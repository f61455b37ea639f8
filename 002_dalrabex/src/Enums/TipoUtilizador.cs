/*
 * Profile kinds that CardHelper and PerfilService compare against to choose their output.
 */
namespace dalrabex.Enums
{
    public enum TipoUtilizador
    {
        Aluno = 1,
        Docentes = 2,
        Invertigadores = 3,
        Colaborador = 4
    }
}
