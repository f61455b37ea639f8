/*
 * Fetches the selected user's punch records from the same web service used for absences and shows
 * every recorded entry and exit time as its own row, grouped under a per-day header. Each day in
 * the response can hold two entry times (E1, E2) and two exit times (S1, S2); every non-null one
 * becomes an Access row marked authorised with a fixed result text. The rows are sorted newest
 * first, grouped by the DataToStingToGroup key of their time, and swapped into ConsultarAcesso in
 * one range add.
 */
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

namespace dalrabex.ViewModels
{
    [QueryProperty("ItemId", "ItemId")]
    public class ConsultarPicagensViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<Access>> ConsultarAcesso { get; }
        public Command LoadItemsCommand { get; }
        public int linesPerPage = 10;
        protected int page = 0;
        public ConsultarPicagensViewModel()
        {
            Title = "Consultar picagens";
            ConsultarAcesso = new ObservableRangeCollection<GroupedItemModel<Access>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        /// <summary>
        /// Turns each day's up to two entry/exit pairs into separate Access rows, then groups them
        /// by day, newest first.
        /// </summary>
        async Task ExecuteLoadItemsCommand()
        {
            IsBusy = true;


            // Collects the flat rows for all days before grouping; it is local, so each run starts
            // empty.
            List<Access> helper = new List<Access>();
            try
            {
                var childrens = await RestClient.GetWSAsync<Picagem>($"{GlobalSetting.Instance.BaseIdonicEndpoint}/cartao_ims/CartaoIMS_WS.asmx/Listagem_Picagens_Pessoas_username?username={Selected.UserName}", "<ws-user>", "<ws-password>");

                // Days with neither an entry nor an exit are dropped.
                var test = childrens.Dias.Where(x => x.E1 != null || x.E2 != null || x.S1 != null || x.S2 != null);


                // Rows are added in the order E1, S1, E2, S2; for a day with E1 08:00, S1 12:00,
                // E2 13:00 and no S2, three rows result, and the sort below puts 13:00 first.
                foreach (var item in test)
                {
                    var e1 = item.E1;
                    var e2 = item.E2;

                    var s1 = item.S1;
                    var s2 = item.S2;



                    // Each slot is tested separately, so a missing S1 does not stop E2 or S2 from
                    // being listed, and the (DateTime) cast only runs on a value that is present.
                    if (e1 != null)
                    {
                        helper.Add(new Access()
                        {
                            Sentido = "Entrada",
                            PontoAcesso = "",
                            Data = (DateTime)e1,
                            Autorizado = true,
                            Local = "",
                            Resultado = "resultado 1"
                        });
                    }
                    if (s1 != null)
                    {
                        helper.Add(new Access()
                        {
                            Sentido = "Saída",
                            PontoAcesso = "",
                            Data = (DateTime)s1,
                            Autorizado = true,
                            Local = "",
                            Resultado =  "resultado 1"
                        });
                    }

                    
                    if (e2 != null)
                    {
                        helper.Add(new Access()
                        {
                            Sentido = "Entrada",
                            PontoAcesso = "",
                            Data = (DateTime)e2,
                            Autorizado = true,
                            Local = "",
                            Resultado = "resultado 1"
                        });
                    }
                    if (s2 != null)
                    {
                        helper.Add(new Access()
                        {
                            Sentido = "Saída",
                            PontoAcesso = "",
                            Data = (DateTime)s2,
                            Autorizado = true,
                            Local = "",
                            Resultado = "resultado 1"
                        });
                    }

                }

                // Because the input is already newest first and GroupBy keeps first-appearance
                // order, the newest day's group comes first; the inner sort keeps each group's
                // rows newest first too.
                var result = helper.OrderByDescending(x => x.Data).GroupBy(w => w.Data.DataToStingToGroup())
                    .Select(g => new GroupedItemModel<Access>(g.Key, g.OrderByDescending(d => d.Data)));


                // Clearing only after every row is built means a failed request or parse leaves
                // the previous groups on screen.
                ConsultarAcesso.Clear();
                ConsultarAcesso.AddRange(result, System.Collections.Specialized.NotifyCollectionChangedAction.Add);


                return;



            }
            catch (Exception ex)
            {

                // If the request fails or parsing fails, nothing is added and the error is shown.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
                return;

            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Sets the busy flag only; the fetch happens through LoadItemsCommand.
        /// </summary>
        public void OnAppearing()
        {


            IsBusy = true;
        }


    }
}
