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
    public class PaymentConfimationViewModel : BaseViewModel
    {
        public Command CopyToClipBoardCommand { get; }
        public Command GoRootCommand { get; }

        public PaymentConfimationViewModel()
        {
        }

        string legenda;
        public string Legenda
        {
            get => legenda;
            set { legenda = value; RaisePropertyChanged(() => Legenda); }
        }

        ReferenciasMB referenciasMB;
        public ReferenciasMB ReferenciasMB
        {
            get => referenciasMB;
            set { referenciasMB = value; RaisePropertyChanged(() => ReferenciasMB); }
        }

        bool showRef;
        public bool ShowRef
        {
            get => showRef;
            set { showRef = value; RaisePropertyChanged(() => ShowRef); }
        }

        public void OnAppearing()
        {
        }
    }
}
