/*
 * Loads one day's record, named by the RegistoID query value, and spreads it into bindable values:
 * the descriptor list, the reaction fields, the poster flag and row heights for the lists. Heights
 * are worked out from item counts, so each list gets a height matching its number of rows. The
 * page reloads every time it appears, so after returning from the reaction page the newly sent
 * reaction is shown.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.RegistoDiario;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // One day of the daily record: the assessed aspects, the reaction sent (or the way to send one) and the poster.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(RegistoID), nameof(RegistoID))]
    public class RegistoDiarioDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Height per row for descriptors and attachments; poster images use 150 per image instead.
        /// </summary>
        const double Linha = 40;

        public ObservableRangeCollection<RegistoDiarioDescritor> RegistoDiarioDescritor { get; }
        public Command LoadItemsCommand { get; }
        public Command EnviarReacaoCommand { get; }
        public Command DownloadCartazCommand { get; }
        public Command VerLinkCommand { get; }
        public Command<string> LinkToCommand { get; }
        public Command<Anexo> DownloadAnexoCommand { get; }
        public Command<ImagemCartaz> OpenImageCommand { get; }

        public RegistoDiarioDetailsViewModel()
        {
            Title = "Registo diário";
            RegistoDiarioDescritor = new ObservableRangeCollection<RegistoDiarioDescritor>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // Passes the student's UID and this record's id as query values, which fill the
            // matching QueryProperty attributes on the reaction page.
            EnviarReacaoCommand = new Command(async () => await Shell.Current.GoToAsync($"{nameof(RegistoDiarioReacaoPage)}?ItemId={Selected.UID}&RegistoID={RegistoID}"));
            // The download and view commands open the same poster Url with the device launcher.
            DownloadCartazCommand = new Command(async () => await Launcher.OpenAsync(RegistoDiario.Cartaz.Url));
            VerLinkCommand = new Command(async () => await Launcher.OpenAsync(RegistoDiario.Cartaz.Url));
            LinkToCommand = new Command<string>(async url => await Launcher.OpenAsync(url));
            DownloadAnexoCommand = new Command<Anexo>(async anexo => await Launcher.OpenAsync(anexo.Url));
            OpenImageCommand = new Command<ImagemCartaz>(async imagem => await Launcher.OpenAsync(imagem.Url));
        }

        /// <summary>
        /// Set by Shell from the query before OnAppearing starts the load.
        /// </summary>
        public string RegistoID { get; set; }

        RegistoDiario registoDiario;
        public RegistoDiario RegistoDiario
        {
            get => registoDiario;
            set { registoDiario = value; RaisePropertyChanged(() => RegistoDiario); }
        }

        bool mostraReacao;
        public bool MostraReacao
        {
            get => mostraReacao;
            set { mostraReacao = value; RaisePropertyChanged(() => MostraReacao); }
        }

        bool mostraCartaz;
        public bool MostraCartaz
        {
            get => mostraCartaz;
            set { mostraCartaz = value; RaisePropertyChanged(() => MostraCartaz); }
        }

        string reacao;
        public string Reacao
        {
            get => reacao;
            set { reacao = value; RaisePropertyChanged(() => Reacao); }
        }

        string comentario;
        public string Comentario
        {
            get => comentario;
            set { comentario = value; RaisePropertyChanged(() => Comentario); }
        }

        double rowHeigth, rowHeigthImages, rowHeigthAnexos;
        public double RowHeigth
        {
            get => rowHeigth;
            set { rowHeigth = value; RaisePropertyChanged(() => RowHeigth); }
        }

        public double RowHeigthImages
        {
            get => rowHeigthImages;
            set { rowHeigthImages = value; RaisePropertyChanged(() => RowHeigthImages); }
        }

        public double RowHeigthAnexos
        {
            get => rowHeigthAnexos;
            set { rowHeigthAnexos = value; RaisePropertyChanged(() => RowHeigthAnexos); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                RegistoDiario = await DependencyService.Get<RegistoDiarioService>().GetRegistoAsync(Selected, RegistoID);
                RegistoDiarioDescritor.ReplaceRange(RegistoDiario.Descritores);
                RaisePropertyChanged(() => RegistoDiarioDescritor);
                // Example: 5 descriptors give 5 × 40 = 200.
                RowHeigth = RegistoDiario.Descritores.Count * Linha;
                // True when a reaction has already been sent; its emoji and comment then fill
                // Reacao and Comentario, otherwise both are null.
                MostraReacao = RegistoDiario.Reacao != null;
                Reacao = RegistoDiario.Reacao?.Emoji;
                Comentario = RegistoDiario.Reacao?.Comentario;
                MostraCartaz = RegistoDiario.Cartaz != null;
                // Example: 3 poster images give 450; a record with no poster or no image list
                // gives 0.
                RowHeigthImages = (RegistoDiario.Cartaz?.Imagens?.Count ?? 0) * 150;
                // Example: 2 attachments give 80.
                RowHeigthAnexos = (RegistoDiario.Cartaz?.Anexos?.Count ?? 0) * Linha;
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Cleared in finally, so the indicator also stops after an HTTP error.
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
