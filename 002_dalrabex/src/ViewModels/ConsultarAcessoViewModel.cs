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
    public class ConsultarAcessoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Access> ConsultarAcesso { get; }
        public Command LoadItemsCommand { get; }
        public Command LoadRemainingItemsCommand { get; }

        public ConsultarAcessoViewModel()
        {
            ConsultarAcesso = new ObservableRangeCollection<Access>();
        }

        public void OnAppearing()
        {
        }
    }
}
