/*
 * Declares asynchronous synchronisation over Card objects. The list-based calls and the
 * single-card call return a success flag, while the menu-and-currency call and the token check
 * return no result.
 */
using dalrabex.Models;

namespace dalrabex.Services.CardSync;

/// <summary>
/// Serviço de sincronização de dados do cartão.
/// </summary>
public interface ICardSyncService
{
    Task<bool> SincronizarTodosAsync(List<Card> credenciais);
    Task<bool> SincronizarAlunosAsync(List<Card> credenciais);
    Task<bool> SincronizarProfessoresAsync(List<Card> credenciais);
    Task<bool> SincronizarUtilizadoresSigeAsync(List<Card> credenciais);
    Task<bool> SincronizarCardAsync(Card card);
    Task ObterMenusEMoedaDoSigeAsync(Card card, List<int> menusMerge);
    Task EnsureValidTokenAsync(Card card);
}
