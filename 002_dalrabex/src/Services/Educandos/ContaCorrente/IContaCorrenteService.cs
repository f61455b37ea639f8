using dalrabex.Models;

namespace dalrabex.Services.Educandos.ContaCorrente;

/// <summary>
/// Serviço de comunicação com o SIGE para a gestão de contas correntes de educandos.
/// </summary>
public interface IContaCorrenteService
{
    /// <summary>
    /// The returned accounts are those for the given user card.
    /// </summary>
    Task<ListCurrentAccount> RestContaCorrentes(Card user);
}
