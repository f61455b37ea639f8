/*
 * Declares asynchronous car and journey calls, each taking the user's Card; PrepareJourney builds
 * a Journey for a car ID, the same type StartJournie and EndJournie accept and return inside
 * HostResponseFrota.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Frota;
using dalrabex.Models.Server;

namespace dalrabex.Services.Educandos.Frota
{
    public interface IFrotaService
    {
        public Task<List<Car>> GetCarsAsync(Card user);

        public Task<Journey> PrepareJourney(Card user, int carID);
        public Task<HostResponseFrota<Journey>> StartJournie(Card user, Journey j);
        public Task<List<Damage>> GetDamages(Card user);
        public Task<HostResponseFrota<Journey>> EndJournie(Card user, Journey j);
        public Task<bool> SendDamage(Card user, Damage d, Anexo anexo);
    }
}
