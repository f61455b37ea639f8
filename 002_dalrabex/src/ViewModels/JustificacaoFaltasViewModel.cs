/*
 * Loads the card's absences through FaltasService, keeps only those of type FI and groups them by
 * day, newest first. The page ticks absences through their Selected flag and raises Title, which
 * recounts them. SaveCommand sends the ticked absences with the reason in Texto and the file
 * chosen with PickFileCommand. On success it shows a toast and goes back a page.
 */
using System.Linq;
using dalrabex.Extensions;
using System.Threading.Tasks;
using dalrabex.Models.Server;
using dalrabex.Services.Educandos.Faltas;
using dalrabex.Services.RequestProvider;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The unjustified absences by day: those ticked are justified with a reason and, if picked, a file.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class JustificacaoFaltasViewModel : BaseViewModel
    {
        /// <summary>
        /// The last file chosen. It survives a cancelled pick and is passed as is, possibly null,
        /// to JustificarAsync.
        /// </summary>
        FileResult ficheiro;

        public Command LoadItemsCommand { get; }
        public Command PickFileCommand { get; }
        public Command SaveCommand { get; }

        public JustificacaoFaltasViewModel()
        {
            Faltas = new ObservableRangeCollection<GroupedItemModel<FaltaServer>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            PickFileCommand = new Command(async () =>
            {
                // A cancelled pick returns null, so the ?? keeps the earlier file instead of
                // clearing it.
                ficheiro = await FilePicker.PickAsync(new PickOptions { PickerTitle = "Anexo" }) ?? ficheiro;
                NomeFicheiro = ficheiro?.FileName;
            });
            SaveCommand = new Command(async () => await ExecuteSaveCommand());
        }

        // The page raises it as absences are ticked: it counts them.
        public override string Title
        {
            get
            {
                // Counts across every day group. Example: two absences ticked on one day and one
                // on another give "Justificar faltas (3)".
                var count = Faltas.SelectMany(g => g).Count(f => f.Selected);
                return count == 0 ? "Justificar faltas" : $"Justificar faltas ({count})";
            }
        }

        ObservableRangeCollection<GroupedItemModel<FaltaServer>> faltas;
        public ObservableRangeCollection<GroupedItemModel<FaltaServer>> Faltas
        {
            get => faltas;
            set { faltas = value; RaisePropertyChanged(() => Faltas); }
        }

        string texto;
        public string Texto
        {
            get => texto;
            set { texto = value; RaisePropertyChanged(() => Texto); }
        }

        string nomeFicheiro;
        public string NomeFicheiro
        {
            get => nomeFicheiro;
            set { nomeFicheiro = value; RaisePropertyChanged(() => NomeFicheiro); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                var faltas = await DependencyService.Get<FaltasService>().GetFaltasAsync(Selected);
                // Absences of other types are left out. The day groups come out newest first
                // because the list is sorted before GroupBy, which keeps the first-seen order of
                // keys.
                Faltas.ReplaceRange(faltas.Where(f => f.Tipo == "FI").OrderByDescending(f => f.Data).GroupBy(f => f.Data.DataToStingToGroup())
                    .Select(g => new GroupedItemModel<FaltaServer>(g.Key, g)));
                // Title is computed from Faltas, so it is raised after the list is replaced to
                // show the count for the newly loaded items.
                RaisePropertyChanged(() => Title);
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

        async Task ExecuteSaveCommand()
        {
            // Nothing is sent unless at least one absence is ticked and the reason is not blank.
            // Each failed check shows its own alert and returns.
            var selecionadas = Faltas.SelectMany(g => g).Where(f => f.Selected).ToList();
            if (!selecionadas.Any())
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Selecione as faltas que deseja justificar", Strings.StrClose);
                return;
            }
            if (string.IsNullOrWhiteSpace(Texto))
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Indique o motivo", Strings.StrClose);
                return;
            }
            try
            {
                var response = await DependencyService.Get<FaltasService>().JustificarAsync(Selected, selecionadas, Texto, ficheiro);
                // A refusal from the server shows its message and leaves the page open with the
                // ticks, reason and file kept, so the user can send again.
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                DialogService.ShowToastSucess(Strings.StrPedidoSucesso);
                await Shell.Current.GoToAsync("..");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
