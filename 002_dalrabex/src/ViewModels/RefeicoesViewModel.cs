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
    public class RefeicoesViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>> Refeicoes { get; }
        public Command LoadItemsCommand { get; }
        public Command RefreshCommand { get; }
        public Command MarkCommand { get; }
        public Command OpenItemsCommand { get; }

        public RefeicoesViewModel()
        {
            Refeicoes = new ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>>();
        }

        string semana;
        public string Semana
        {
            get => semana;
            set { semana = value; RaisePropertyChanged(() => Semana); }
        }

        public void OnAppearing()
        {
        }
    }
}
