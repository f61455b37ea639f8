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
    public class InstrumentosDeAvaliacaoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<FilterModel> Filters { get; }
        public ObservableRangeCollection<GroupedItemModel<InstrumentoDeAvaliacaoServer>> InstrumentosDeAvaliacao { get; }
        public Command LoadItemsCommand { get; }
        public Command FilterCommand { get; }

        public InstrumentosDeAvaliacaoViewModel()
        {
            Filters = new ObservableRangeCollection<FilterModel>();
            InstrumentosDeAvaliacao = new ObservableRangeCollection<GroupedItemModel<InstrumentoDeAvaliacaoServer>>();
        }

        public void OnAppearing()
        {
        }
    }
}
