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
    public class AvaliacaoDetailsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<AvaliacaoDetails>> AvaliacaoDetails { get; }

        public AvaliacaoDetailsViewModel()
        {
            AvaliacaoDetails = new ObservableRangeCollection<GroupedItemModel<AvaliacaoDetails>>();
        }

        string disciplina;
        public string Disciplina
        {
            get => disciplina;
            set { disciplina = value; RaisePropertyChanged(() => Disciplina); }
        }

        public void OnAppearing()
        {
        }
    }
}
