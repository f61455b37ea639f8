/*
 * Declares asynchronous client and operation calls, each taking the user's Card; operations
 * fetched by email and DateTime share the ControloOperacao type with the save and update calls,
 * which return a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Frota;

namespace dalrabex.Services.Educandos.FrotaClientes
{
    public interface IFrotaClientesService
    {
        Task<List<ControloOperacao>> GetOperacoesByDate(Card user, string email, DateTime data);
        public Task<List<Clientee>> GetClientesAsync(Card user, string word);

        public Task<bool> SaveOperacoesAsync(Card user, ControloOperacao controloOperacao);
        public Task<bool> UpdateOperacoesAsync(Card user, ControloOperacao controloOperacao);
    }
}
