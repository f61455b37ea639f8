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
    public class SaldoMovimentosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<MovesSige> SaldoMovimentos { get; }
        public Command LoadItemsCommand { get; }
        public Command LoadRemainingItemsCommand { get; }
        public Command ItemTapped { get; }

        public SaldoMovimentosViewModel()
        {
            Title = "Saldo e movimentos";
            SaldoMovimentos = new ObservableRangeCollection<MovesSige>();
        }

        public void OnAppearing()
        {
        }
    }
}
