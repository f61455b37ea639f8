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
    public class FaltasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<FilterModel> Filters { get; }
        public ObservableRangeCollection<FaltasCount> FaltasCount { get; }
        public ObservableRangeCollection<GroupedItemModel<FaltaServer>> Faltas { get; }
        public Command LoadItemsCommand { get; }
        public Command OpenHelpCommand { get; }
        public Command OpenJustificacaoDeFaltasComand { get; }
        public Command FilterCommand { get; }

        public FaltasViewModel()
        {
            Filters = new ObservableRangeCollection<FilterModel>();
            FaltasCount = new ObservableRangeCollection<FaltasCount>();
            Faltas = new ObservableRangeCollection<GroupedItemModel<FaltaServer>>();
        }

        bool countView;
        public bool CountView
        {
            get => countView;
            set { countView = value; RaisePropertyChanged(() => CountView); }
        }

        bool haveFaltasJustificar;
        public bool HaveFaltasJustificar
        {
            get => haveFaltasJustificar;
            set { haveFaltasJustificar = value; RaisePropertyChanged(() => HaveFaltasJustificar); }
        }

        public void OnAppearing()
        {
        }
    }
}
