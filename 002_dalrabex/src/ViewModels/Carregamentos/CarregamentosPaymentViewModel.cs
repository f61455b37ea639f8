using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentosPaymentViewModel : BaseViewModel
    {
        public Command ClickCarregarMBWayCommand { get; }
        public Command OpenItemsCommand { get; }

        public CarregamentosPaymentViewModel()
        {
        }

        CarregamentosList modoDeCarregamentoSelected;
        public CarregamentosList ModoDeCarregamentoSelected
        {
            get => modoDeCarregamentoSelected;
            set { modoDeCarregamentoSelected = value; RaisePropertyChanged(() => ModoDeCarregamentoSelected); }
        }

        string montante;
        public string Montante
        {
            get => montante;
            set { montante = value; RaisePropertyChanged(() => Montante); }
        }

        string telefone;
        public string Telefone
        {
            get => telefone;
            set { telefone = value; RaisePropertyChanged(() => Telefone); }
        }

        bool savePrefs;
        public bool SavePrefs
        {
            get => savePrefs;
            set { savePrefs = value; RaisePropertyChanged(() => SavePrefs); }
        }

        public void OnAppearing()
        {
        }
    }
}
