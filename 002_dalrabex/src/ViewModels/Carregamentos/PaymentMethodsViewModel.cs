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
    public class PaymentMethodsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<CarregamentosList> CarregamentosListView { get; }
        public Command LoadItemsCommand { get; }
        public Command ItemTapped { get; }

        public PaymentMethodsViewModel()
        {
            CarregamentosListView = new ObservableRangeCollection<CarregamentosList>();
        }

        public void OnAppearing()
        {
        }
    }
}
