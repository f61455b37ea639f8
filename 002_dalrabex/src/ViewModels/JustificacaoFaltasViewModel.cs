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
    public class JustificacaoFaltasViewModel : BaseViewModel
    {
        public Command LoadItemsCommand { get; }
        public Command PickFileCommand { get; }
        public Command SaveCommand { get; }

        public JustificacaoFaltasViewModel()
        {
        }

        ObservableRangeCollection<GroupedItemModel<FaltaServer>> faltas;
        public ObservableRangeCollection<GroupedItemModel<FaltaServer>> Faltas
        {
            get => faltas;
            set { faltas = value; RaisePropertyChanged(() => Faltas); }
        }

        string texto;
        public string Texto
        {
            get => texto;
            set { texto = value; RaisePropertyChanged(() => Texto); }
        }

        string nomeFicheiro;
        public string NomeFicheiro
        {
            get => nomeFicheiro;
            set { nomeFicheiro = value; RaisePropertyChanged(() => NomeFicheiro); }
        }

        public void OnAppearing()
        {
        }
    }
}
