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
    public class NoticiasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<News> News { get; }
        public Command LoadItemsCommand { get; }
        public Command ItemTapped { get; }

        public NoticiasViewModel()
        {
            News = new ObservableRangeCollection<News>();
        }

        public void OnAppearing()
        {
        }
    }
}
