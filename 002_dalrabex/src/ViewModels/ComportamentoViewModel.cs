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
    public class ComportamentoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<Comportamento>> Comportamento { get; }
        public Command LoadItemsCommand { get; }

        public ComportamentoViewModel()
        {
            Comportamento = new ObservableRangeCollection<GroupedItemModel<Comportamento>>();
        }

        public void OnAppearing()
        {
        }
    }
}
