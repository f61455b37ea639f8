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
    public class SaldoMovimentosDetailsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<MoveDetail> DetalhesMovimentos { get; }
        public Command LoadItemsCommand { get; }

        public SaldoMovimentosDetailsViewModel()
        {
            DetalhesMovimentos = new ObservableRangeCollection<MoveDetail>();
        }

        MovesSige movimento;
        public MovesSige Movimento
        {
            get => movimento;
            set { movimento = value; RaisePropertyChanged(() => Movimento); }
        }

        bool mostraSaldo;
        public bool MostraSaldo
        {
            get => mostraSaldo;
            set { mostraSaldo = value; RaisePropertyChanged(() => MostraSaldo); }
        }

        public void OnAppearing()
        {
        }
    }
}
