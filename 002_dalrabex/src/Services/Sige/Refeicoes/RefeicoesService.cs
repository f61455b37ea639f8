using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Sige.Refeicoes
{
    // The week's meals of a canteen with the card's state of each, booking and unbooking one, and an order of meals to pay.
    public class RefeicoesService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        public Task<List<ItemRefeicao>> GetRefeitoriosAsync(Card card) =>
            _requestProvider.GetAsync<List<ItemRefeicao>>(UriHelper.CombineUri(card.URLSige, "/magic/Refeicoes/GetRefeitorios"), GlobalSetting.TOKEN_SIGE);

        public Task<List<MarcacaoRefeicaoHelper>> GetSemanaAsync(Card card, DateTime segunda, ItemRefeicao refeitorio) =>
            _requestProvider.GetAsync<List<MarcacaoRefeicaoHelper>>(UriHelper.CombineUri(card.URLSige,
                $"/magic/Refeicoes/GetSemana?UtilizadorID={card.IDAlunoSige}&Inicio={segunda:yyyy-MM-dd}" + (refeitorio == null ? "" : $"&RefeitorioID={refeitorio.Id}")), GlobalSetting.TOKEN_SIGE);

        // Books a free meal, or unbooks a booked one.
        public Task<HostResponseSige<object>> MarcarAsync(Card card, MarcacaoRefeicaoHelper refeicao) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige,
                $"/magic/Refeicoes/{(refeicao.Estado == "Marcada" ? "Desmarcar" : "Marcar")}?UtilizadorID={card.IDAlunoSige}&RefeicaoID={refeicao.Id}"), "", GlobalSetting.TOKEN_SIGE);

        // The order to pay; the answer holds the payment's entity, reference and amount.
        public Task<HostResponseSige<ReferenciasMB>> EncomendarAsync(Card card, RefeicoesInfo encomenda, Enums.ModoPagamento modo, string telefone) =>
            _requestProvider.PostAsync<HostResponseSige<ReferenciasMB>>(UriHelper.CombineUri(card.URLSige, "/magic/Refeicoes/Encomendar"), new
            {
                UtilizadorID = card.IDAlunoSige,
                Linhas = encomenda.Refeicoes.GroupBy(r => r.Id).Select(g => new { RefeicaoID = g.Key, Quantidade = g.Count() }),
                Modo = modo.ToString(),
                Telefone = telefone
            }, GlobalSetting.TOKEN_SIGE);
    }
}
