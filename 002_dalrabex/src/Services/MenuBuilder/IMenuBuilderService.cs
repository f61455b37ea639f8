using dalrabex.Models;

namespace dalrabex.Services.MenuBuilder;

/// <summary>
/// Serviço responsável por construir a coleção de itens de menu (ItemCard) para o Hub principal.
/// </summary>
public interface IMenuBuilderService
{
    /// <summary>
    /// Constrói a lista de itens de menu a partir do Card (utilizador principal)
    /// e do currentCard (perfil ativo).
    /// </summary>
    List<ItemCard> ConstruirMenuItems(Card card, Card currentCard);
}
