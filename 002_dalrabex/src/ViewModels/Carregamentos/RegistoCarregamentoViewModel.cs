/*
 * First step of the top-up registration. It collects the billing fields and, on continue, checks
 * that the required ones are filled. It builds an ApiCarregamentoRegisto with a new GUID and
 * stores it in the cache data store. It then pushes step 2 with the card's UID and that GUID,
 * which step 2 uses to read the record back and send it. The step-2 command is the only action;
 * TextoInformativo2 and the alternative phone are optional.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Enums;
using dalrabex.Models.Carregamentos;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.Services.Educandos.Carregamentos;
using dalrabex.Services.RequestProvider;
using dalrabex.Views.Carregamentos;
using dalrabex.Views.Pagamentos;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // Step 1 of the registration for top-ups: the billing data.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class RegistoCarregamentoViewModel : BaseViewModel
    {
        public Command ClickStep2Command { get; }

        public RegistoCarregamentoViewModel()
        {
            Title = "Registo";
            // The first informative text is fixed here; the second stays empty unless set from
            // outside.
            TextoInformativo1 = "Indique os dados de faturação dos carregamentos.";
            ClickStep2Command = new Command(async () => await ExecuteClickStep2Command());
        }

        string textoInformativo1;
        public string TextoInformativo1
        {
            get => textoInformativo1;
            set { textoInformativo1 = value; RaisePropertyChanged(() => TextoInformativo1); }
        }

        string textoInformativo2;
        public string TextoInformativo2
        {
            get => textoInformativo2;
            set { textoInformativo2 = value; RaisePropertyChanged(() => TextoInformativo2); }
        }

        string nome;
        public string Nome
        {
            get => nome;
            set { nome = value; RaisePropertyChanged(() => Nome); }
        }

        string nif;
        public string Nif
        {
            get => nif;
            set { nif = value; RaisePropertyChanged(() => Nif); }
        }

        string morada;
        public string Morada
        {
            get => morada;
            set { morada = value; RaisePropertyChanged(() => Morada); }
        }

        string codPostal;
        public string CodPostal
        {
            get => codPostal;
            set { codPostal = value; RaisePropertyChanged(() => CodPostal); }
        }

        string localidade;
        public string Localidade
        {
            get => localidade;
            set { localidade = value; RaisePropertyChanged(() => Localidade); }
        }

        string email;
        public string Email
        {
            get => email;
            set { email = value; RaisePropertyChanged(() => Email); }
        }

        string telemovel;
        public string Telemovel
        {
            get => telemovel;
            set { telemovel = value; RaisePropertyChanged(() => Telemovel); }
        }

        string telemovelAlternativo;
        public string TelemovelAlternativo
        {
            get => telemovelAlternativo;
            set { telemovelAlternativo = value; RaisePropertyChanged(() => TelemovelAlternativo); }
        }

        async Task ExecuteClickStep2Command()
        {
            // Seven fields are required; TelemovelAlternativo may stay empty. Whitespace-only
            // input counts as empty, and only presence is checked, so values go on as typed.
            if (new[] { Nome, Nif, Morada, CodPostal, Localidade, Email, Telemovel }.Any(string.IsNullOrWhiteSpace))
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Preencha todos os campos", Strings.StrClose);
                return;
            }
            // Each press makes a record with a fresh GUID, so pressing twice stores two records
            // and only the last GUID reaches step 2.
            var registo = new ApiCarregamentoRegisto
            {
                GUID = Guid.NewGuid().ToString(), Nome = Nome, Nif = Nif, Morada = Morada, CodPostal = CodPostal, Localidade = Localidade,
                Email = Email, Telemovel = Telemovel, TelemovelAlternativo = TelemovelAlternativo
            };
            // The record must be in the cache before navigating, because step 2 only receives its
            // GUID.
            await DependencyService.Get<CacheDataStore<ApiCarregamentoRegisto>>().AddItemAsync(registo);
            // The route is relative, so step 2 is pushed on top of this page; step 2 later pops
            // both with "../../".
            await Shell.Current.GoToAsync($"{nameof(RegistoCarregamentosStep2Page)}?ItemId={Selected.UID}&RegistoID={registo.GUID}");
        }

        public void OnAppearing()
        {
        }
    }
}
