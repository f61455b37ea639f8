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
    public class LevantarComprasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<CompraMIO> Compras { get; }
        public Command LoadItemsCommand { get; }
        public Command QRTappedCommand { get; }

        public LevantarComprasViewModel()
        {
            Compras = new ObservableRangeCollection<CompraMIO>();
        }

        CompraMIO selectedCompra;
        public CompraMIO SelectedCompra
        {
            get => selectedCompra;
            set { selectedCompra = value; RaisePropertyChanged(() => SelectedCompra); }
        }

        public void OnAppearing()
        {
        }
    }
}
