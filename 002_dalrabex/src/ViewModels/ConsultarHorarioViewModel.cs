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
    public class ConsultarHorarioViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Horario> Horario { get; }
        public Command LoadItemsCommand { get; }
        public Command RefreshCommand { get; }

        public ConsultarHorarioViewModel()
        {
            Horario = new ObservableRangeCollection<Horario>();
        }

        string semana;
        public string Semana
        {
            get => semana;
            set { semana = value; RaisePropertyChanged(() => Semana); }
        }

        DateTime selecetedDate;
        public DateTime SelecetedDate
        {
            get => selecetedDate;
            set { selecetedDate = value; RaisePropertyChanged(() => SelecetedDate); }
        }

        public void OnAppearing()
        {
        }
    }
}
