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
    public class RegistoDiarioViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GraficoRegistoDiario> Graficos { get; }
        public ObservableRangeCollection<RegistoDiarioPublicado> RegistoDiarioPublicado { get; }
        public Command LoadItemsCommand { get; }
        public Command RefreshCommand { get; }
        public Command DetailsRegistoDiarioCommand { get; }

        public RegistoDiarioViewModel()
        {
            Graficos = new ObservableRangeCollection<GraficoRegistoDiario>();
            RegistoDiarioPublicado = new ObservableRangeCollection<RegistoDiarioPublicado>();
        }

        string mes;
        public string Mes
        {
            get => mes;
            set { mes = value; RaisePropertyChanged(() => Mes); }
        }

        public void OnAppearing()
        {
        }
    }
}
