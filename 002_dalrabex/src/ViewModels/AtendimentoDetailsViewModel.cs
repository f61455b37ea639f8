/*
 * Shows one booked appointment. AtendimentoViewModel caches the slot and passes its Id as
 * AtendimentoID. The setter reads the slot back from the cache, then copies its QR code and
 * display fields into bindable properties.
 */
using dalrabex.Models;
using dalrabex.Services;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The appointment booked, with the code shown at the school.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(AtendimentoID), nameof(AtendimentoID))]
    public class AtendimentoDetailsViewModel : BaseViewModel
    {
        public AtendimentoDetailsViewModel()
        {
            Title = "Atendimento";
        }

        public string AtendimentoID
        {
            set
            {
                // The cache lookup is waited on inside the setter, so the slot must already have
                // been added under this Id.
                var atendimento = DependencyService.Get<CacheDataStore<Atendimento>>().GetItemAsync(value).Result;
                QRCODE = atendimento.QRCODE;
                // Only the fields the page shows are copied into a new PedidoAtendimento for
                // binding.
                PedidoAtendimento = new PedidoAtendimento
                {
                    Data = atendimento.Data, DescricaoEstadoReuniao = atendimento.DescricaoEstadoReuniao, Sala = atendimento.Sala,
                    Observacao = atendimento.Observacao, ObservacaoDT = atendimento.ObservacaoDT
                };
            }
        }

        string qrcode;
        public string QRCODE
        {
            get => qrcode;
            set { qrcode = value; RaisePropertyChanged(() => QRCODE); }
        }

        PedidoAtendimento pedidoAtendimento;
        public PedidoAtendimento PedidoAtendimento
        {
            get => pedidoAtendimento;
            set { pedidoAtendimento = value; RaisePropertyChanged(() => PedidoAtendimento); }
        }
    }
}
