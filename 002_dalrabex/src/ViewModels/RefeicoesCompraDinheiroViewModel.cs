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

namespace dalrabex.ViewModels
{
    public class RefeicoesCompraDinheiroViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>> Refeicoes { get; }
        public Command LoadItemsCommand { get; }
        public Command RefreshCommand { get; }
        public Command OpenItemsCommand { get; }
        public Command OpenEmentaCommand { get; }
        public Command MarkPayCommand { get; }
        public Command EmentaDiaCommand { get; }
        public Command ADDMarkCommand { get; }
        public Command RemoveMarkCommand { get; }

        public RefeicoesCompraDinheiroViewModel()
        {
            Refeicoes = new ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>>();
        }

        string semana;
        public string Semana
        {
            get => semana;
            set { semana = value; RaisePropertyChanged(() => Semana); }
        }

        ItemRefeicao refeitorioSelected;
        public ItemRefeicao RefeitorioSelected
        {
            get => refeitorioSelected;
            set { refeitorioSelected = value; RaisePropertyChanged(() => RefeitorioSelected); }
        }

        string thirdPartyEmentas;
        public string ThirdPartyEmentas
        {
            get => thirdPartyEmentas;
            set { thirdPartyEmentas = value; RaisePropertyChanged(() => ThirdPartyEmentas); }
        }

        string totalSelected;
        public string TotalSelected
        {
            get => totalSelected;
            set { totalSelected = value; RaisePropertyChanged(() => TotalSelected); }
        }

        public void OnAppearing()
        {
        }
    }
}
