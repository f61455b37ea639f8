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
    public class CarregamentosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<CarregamentosList> CarregamentosListView { get; }
        public Command LoadItemsCommand { get; }
        public Command ItemTapped { get; }
        public Command ClickCommand { get; }
        public Command ClickContactosCommand { get; }
        public Command TermosECondicoesPDF { get; }

        public CarregamentosViewModel()
        {
            CarregamentosListView = new ObservableRangeCollection<CarregamentosList>();
        }

        string textoInformativo1;
        public string TextoInformativo1
        {
            get => textoInformativo1;
            set { textoInformativo1 = value; RaisePropertyChanged(() => TextoInformativo1); }
        }

        public void OnAppearing()
        {
        }
    }
}
