namespace dalrabex.Models
{
    /// <summary>
    /// The numeric values start at 1, so a default of zero matches no profile type.
    /// </summary>
    public enum TipoCredencialPerfil
    {
        /// <summary>
        /// Perfil do próprio utilizador autenticado
        /// </summary>
        Proprio = 1,

        /// <summary>
        /// Perfil de Educando dependente (Encarregado de Educação)
        /// </summary>
        EE = 2,

        /// <summary>
        /// Perfil de outro utilizador
        /// </summary>
        Outro = 3
    }

    /// <summary>
    /// The integer value of each member equals its name as a number, for example QUARENTA is 40.
    /// </summary>
    public enum MBWayEnum
    {
        VINTE = 20,
        QUARENTA = 40,
        SESSENTA = 60,
        OITENTA = 80
    }
}
