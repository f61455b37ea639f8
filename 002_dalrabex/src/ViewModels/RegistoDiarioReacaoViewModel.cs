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
    public class RegistoDiarioReacaoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<RegistoDiarioEmojis> Emogis { get; }
        public Command CancelarCommand { get; }
        public Command SubmitCommand { get; }

        public RegistoDiarioReacaoViewModel()
        {
            Emogis = new ObservableRangeCollection<RegistoDiarioEmojis>();
        }

        RegistoDiarioEmojis selectedReacao;
        public RegistoDiarioEmojis SelectedReacao
        {
            get => selectedReacao;
            set { selectedReacao = value; RaisePropertyChanged(() => SelectedReacao); }
        }

        RegistoDiarioReacao registoDiarioReacao;
        public RegistoDiarioReacao RegistoDiarioReacao
        {
            get => registoDiarioReacao;
            set { registoDiarioReacao = value; RaisePropertyChanged(() => RegistoDiarioReacao); }
        }

        public void OnAppearing()
        {
        }
    }
}
