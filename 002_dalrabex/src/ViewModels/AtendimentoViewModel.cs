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
    public class AtendimentoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Atendimento> Atendimento { get; }
        public Command LoadItemsCommand { get; }
        public Command DetailsAtendimentoCommand { get; }
        public Command MarcaAtendimentoCommand { get; }
        public Command CancelaAtendimentoCommand { get; }
        public Command OpenPedirOutroMomentoCommand { get; }
        public Command MailToCommand { get; }

        public AtendimentoViewModel()
        {
            Atendimento = new ObservableRangeCollection<Atendimento>();
        }

        AtendimentoEE atendimentoEE;
        public AtendimentoEE AtendimentoEE
        {
            get => atendimentoEE;
            set { atendimentoEE = value; RaisePropertyChanged(() => AtendimentoEE); }
        }

        public void OnAppearing()
        {
        }
    }
}
