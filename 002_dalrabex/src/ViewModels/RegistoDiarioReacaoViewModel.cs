/*
 * Lets the user pick one emoji from the list fetched when the page appears, type a comment into
 * RegistoDiarioReacao and post both for the record named by RegistoID. On success it goes back to
 * the details page, which reloads when it appears and then shows the reaction.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.RegistoDiario;
using dalrabex.Services.RequestProvider;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A reaction to a day of the daily record: an emoji and a comment.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(RegistoID), nameof(RegistoID))]
    public class RegistoDiarioReacaoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<RegistoDiarioEmojis> Emogis { get; }
        public Command CancelarCommand { get; }
        public Command SubmitCommand { get; }

        public RegistoDiarioReacaoViewModel()
        {
            Title = "Enviar reação";
            Emogis = new ObservableRangeCollection<RegistoDiarioEmojis>();
            // Created up front so the view can bind the comment into it before anything is
            // submitted.
            RegistoDiarioReacao = new RegistoDiarioReacao();
            CancelarCommand = new Command(async () => await Shell.Current.GoToAsync(".."));
            SubmitCommand = new Command(async () => await ExecuteSubmitCommand());
        }

        public string RegistoID { get; set; }

        RegistoDiarioEmojis selectedReacao;
        public RegistoDiarioEmojis SelectedReacao
        {
            get => selectedReacao;
            set { selectedReacao = value; RaisePropertyChanged(() => SelectedReacao); }
        }

        RegistoDiarioReacao registoDiarioReacao;
        public RegistoDiarioReacao RegistoDiarioReacao
        {
            get => registoDiarioReacao;
            set { registoDiarioReacao = value; RaisePropertyChanged(() => RegistoDiarioReacao); }
        }

        async Task ExecuteSubmitCommand()
        {
            // An emoji is required; the comment is not checked.
            if (SelectedReacao == null)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Escolha uma reação", Strings.StrClose);
                return;
            }
            IsLoading = true;
            try
            {
                // The chosen emoji is copied in just before sending; the comment is already there
                // through binding.
                RegistoDiarioReacao.Emoji = SelectedReacao.Emoji;
                var response = await DependencyService.Get<RegistoDiarioService>().ReagirAsync(Selected, RegistoID, RegistoDiarioReacao);
                // On a refusal the page stays open with the user's input kept, so it can be sent
                // again; finally still clears IsLoading.
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                await Shell.Current.GoToAsync("..");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsLoading = false;
            }
        }

        public async void OnAppearing()
        {
            // The emoji list is fetched again on every appearance, replacing the previous list.
            Emogis.ReplaceRange(await DependencyService.Get<RegistoDiarioService>().GetEmojisAsync(Selected));
        }
    }
}
