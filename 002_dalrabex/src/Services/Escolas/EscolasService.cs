using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using Xamarin.Forms;

namespace dalrabex.Services.Escolas
{
    // The schools of the identity server.
    public class EscolasService : IdentityService
    {
        // The person picks a school from the list; null when they cancel.
        public async Task<IdentityServer> SelecionarEscolaAsync()
        {
            var escolas = await GetEscolasAsync();
            var nome = await Application.Current.MainPage.DisplayActionSheet("Instituição", "Cancelar", null, escolas.Select(e => e.Name).ToArray());
            return escolas.FirstOrDefault(e => e.Name == nome);
        }
    }
}
