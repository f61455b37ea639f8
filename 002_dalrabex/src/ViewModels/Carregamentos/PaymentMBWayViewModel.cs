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
    public class PaymentMBWayViewModel : BaseViewModel
    {
        public ObservableRangeCollection<RefeicaoPagamento> Refeicoes { get; }
        public Command OpenItemsCommand { get; }
        public Command ClickCarregarMBWayCommand { get; }

        public PaymentMBWayViewModel()
        {
            Refeicoes = new ObservableRangeCollection<RefeicaoPagamento>();
        }

        double rowsHeigth;
        public double RowsHeigth
        {
            get => rowsHeigth;
            set { rowsHeigth = value; RaisePropertyChanged(() => RowsHeigth); }
        }

        decimal montante;
        public decimal Montante
        {
            get => montante;
            set { montante = value; RaisePropertyChanged(() => Montante); }
        }

        CarregamentosList modoDeCarregamentoSelected;
        public CarregamentosList ModoDeCarregamentoSelected
        {
            get => modoDeCarregamentoSelected;
            set { modoDeCarregamentoSelected = value; RaisePropertyChanged(() => ModoDeCarregamentoSelected); }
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

        RefeicoesInfo refeicao;
        public RefeicoesInfo Refeicao
        {
            get => refeicao;
            set { refeicao = value; RaisePropertyChanged(() => Refeicao); }
        }

        public void OnAppearing()
        {
        }
    }
}
