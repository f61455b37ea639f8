/*
 * Loads the selected user's daily punch records from the web service whose base address
 * LoadingViewModel sets at startup, and lists as absences the days lacking both a first entry and
 * a first exit. The list is bound through ConsultarAcesso and refilled by LoadItemsCommand.
 */
using System;
using dalrabex.Models.Sige;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using dalrabex.Services.RequestProvider;
using dalrabex.Models;
using dalrabex.Models.Sige.Request;
using dalrabex.Models.Sige.Response;
using dalrabex.Extensions;
using dalrabex.Models.Nova;
using dalrabex.Models.Server;
using dalrabex.ViewModels.Base;
using System.Linq;

namespace dalrabex.ViewModels
{
    [QueryProperty("ItemId", "ItemId")]
    public class ConsultarAusenciasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Access> ConsultarAcesso { get; }
        public Command LoadItemsCommand { get; }
        public int linesPerPage = 10;
        protected int page = 0;
        public ConsultarAusenciasViewModel()
        {
            Title = "Consultar ausências";
            ConsultarAcesso = new ObservableRangeCollection<Access>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        /// <summary>
        /// Lists days that have neither a first entry nor a first exit, newest first.
        /// </summary>
        async Task ExecuteLoadItemsCommand()
        {
            IsBusy = true;

            try
            {
                // The user name comes from Selected and is inserted into the query string without
                // encoding.
                var childrens = await RestClient.GetWSAsync<Picagem>($"{GlobalSetting.Instance.BaseIdonicEndpoint}/cartao_ims/CartaoIMS_WS.asmx/Listagem_Picagens_Pessoas_username?username={Selected.UserName}", "<ws-user>", "<ws-password>");
                ConsultarAcesso.Clear();
                // Only E1 and S1 are tested, so a day whose E1 and S1 are empty but whose E2 holds
                // 13:00 is still listed; each row carries just the day's DATA.
                foreach (var item in childrens.Dias.Where(x => !x.E1.HasValue && !x.S1.HasValue).OrderByDescending(x => x.DATA))
                {
                    ConsultarAcesso.Add(new Access()
                    {
                        Data = item.DATA,
                    });
                }


                return;



            }
            catch (Exception ex)
            {

                // Any failure, including a null response, leaves the list as it was and shows the
                // error.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
                return;

            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Only raises the busy flag; the records are fetched by LoadItemsCommand, not here.
        /// </summary>
        public void OnAppearing()
        {


            IsBusy = true;
        }


    }
}
