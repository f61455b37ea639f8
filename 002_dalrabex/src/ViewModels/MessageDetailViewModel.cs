/*
 * Fetches the card's messages again, finds the one named by MensagemID and shows its title. If the
 * message was unread, it is marked read on the server.
 */
using dalrabex.Models;
using dalrabex.Services;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A message in full; opening it marks it read.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(MensagemID), nameof(MensagemID))]
    public class MessageDetailViewModel : BaseViewModel
    {
        public string MensagemID { get; set; }

        MensagemEE mensagem;
        public MensagemEE Mensagem
        {
            get => mensagem;
            set { mensagem = value; RaisePropertyChanged(() => Mensagem); }
        }

        public async void OnAppearing()
        {
            var service = DependencyService.Get<MessagesService>();
            // Ids are compared as strings because MensagemID arrives as route text. If no message
            // matches, Mensagem and Title stay null and nothing is marked read.
            Mensagem = (await service.GetMensagensAsync(Selected)).Find(m => m.Id.ToString() == MensagemID);
            Title = Mensagem?.Titulo;
            if (Mensagem != null && !Mensagem.Lida)
                await service.MarcarLidaAsync(Selected, Mensagem);
        }
    }
}
