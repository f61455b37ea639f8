using System;
using System.Collections.Generic;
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
using System.Globalization;

namespace dalrabex.ViewModels
{
    [QueryProperty("ItemId", "ItemId")]
    public class ConsultarFeriasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<ItemFerias>> ConsultarFerias { get; }
        public Command LoadItemsCommand { get; }
        public int linesPerPage = 10;
        protected int page = 0;
        public ConsultarFeriasViewModel()
        {
            Title = "Consultar férias";
            ConsultarFerias = new ObservableRangeCollection<GroupedItemModel<ItemFerias>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        /// <summary>
        /// Rebuilds the holiday list grouped by month and year. The groups stay in descending date
        /// order because GroupBy keeps the order in which keys first appear.
        /// </summary>
        async Task ExecuteLoadItemsCommand()
        {
            IsBusy = true;

            List<ItemFerias> helper = new List<ItemFerias>();
            // The collection is cleared before the request, so a failed request leaves the list
            // empty rather than stale.
            ConsultarFerias.Clear();
            try
            {



                var childrens = await RestClient.GetWSAsync<Ferias>($"{GlobalSetting.Instance.BaseIdonicEndpoint}/cartao_ims/CartaoIMS_WS.asmx/Listagem_Ferias_Pessoas_Username?username={Selected.UserName}", "<ws-user>", "<ws-password>");
                foreach (var item in childrens.Dias.OrderByDescending(x => x.DATAFERIAS))
                {
                    helper.Add(new ItemFerias()
                    {
                        Tipo = item.TIPOFERIAS, Dia = item.DATAFERIAS, DiaString = item.DATAFERIAS.ToLongDateString(), Aprovado = item.APROVADOSN ? "Aprovado" : ""
                    });
                }


                // The key is the month name and the year, so March 2023 and March 2024 holidays
                // fall into two groups.
                var result = helper.OrderByDescending(x => x.Dia).GroupBy(w => $"{CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(w.Dia.Month)} {w.Dia.Year}")
                .Select(g => new GroupedItemModel<ItemFerias>(g.Key, g));
                ConsultarFerias.AddRange(result,  System.Collections.Specialized.NotifyCollectionChangedAction.Add);






                return;



            }
            catch (Exception ex)
            {

                // The error is shown. The busy flag is still reset in finally.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
                return;

            }
            finally
            {
                IsBusy = false;
            }

        }

        public void OnAppearing()
        {


            IsBusy = true;
        }


    }
}
