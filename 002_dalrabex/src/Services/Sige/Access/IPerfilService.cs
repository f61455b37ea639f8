using dalrabex.Enums;
using dalrabex.Models;
using System.Collections.Generic;

namespace dalrabex.Services.Sige.Access
{
    public interface IPerfilService
    {
        /// <summary>
        /// Returns the menu entries for one profile.
        /// </summary>
        List<ItemCard> GetMenus(TipoUtilizador perfil);
    }
}
