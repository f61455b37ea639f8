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
    public class SumariosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Sumario> Sumarios { get; }
        public Command LoadItemsCommand { get; }

        public SumariosViewModel()
        {
            Sumarios = new ObservableRangeCollection<Sumario>();
        }

        public void OnAppearing()
        {
        }
    }
}
