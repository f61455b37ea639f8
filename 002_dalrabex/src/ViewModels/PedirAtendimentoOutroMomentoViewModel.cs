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
    public class PedirAtendimentoOutroMomentoViewModel : BaseViewModel
    {
        public Command CancelaAtendimentoCommand { get; }
        public Command MarcaAtendimentoCommand { get; }

        public PedirAtendimentoOutroMomentoViewModel()
        {
        }

        PedidoAtendimento pedidoAtendimento;
        public PedidoAtendimento PedidoAtendimento
        {
            get => pedidoAtendimento;
            set { pedidoAtendimento = value; RaisePropertyChanged(() => PedidoAtendimento); }
        }

        TimeSpan horaPedido;
        public TimeSpan HoraPedido
        {
            get => horaPedido;
            set { horaPedido = value; RaisePropertyChanged(() => HoraPedido); }
        }

        public void OnAppearing()
        {
        }
    }
}
