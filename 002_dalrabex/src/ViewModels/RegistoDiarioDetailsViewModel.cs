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
    public class RegistoDiarioDetailsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<RegistoDiarioDescritor> RegistoDiarioDescritor { get; }
        public Command LoadItemsCommand { get; }
        public Command EnviarReacaoCommand { get; }
        public Command DownloadCartazCommand { get; }
        public Command VerLinkCommand { get; }
        public Command LinkToCommand { get; }
        public Command DownloadAnexoCommand { get; }
        public Command OpenImageCommand { get; }

        public RegistoDiarioDetailsViewModel()
        {
            RegistoDiarioDescritor = new ObservableRangeCollection<RegistoDiarioDescritor>();
        }

        RegistoDiario registoDiario;
        public RegistoDiario RegistoDiario
        {
            get => registoDiario;
            set { registoDiario = value; RaisePropertyChanged(() => RegistoDiario); }
        }

        bool mostraReacao;
        public bool MostraReacao
        {
            get => mostraReacao;
            set { mostraReacao = value; RaisePropertyChanged(() => MostraReacao); }
        }

        bool mostraCartaz;
        public bool MostraCartaz
        {
            get => mostraCartaz;
            set { mostraCartaz = value; RaisePropertyChanged(() => MostraCartaz); }
        }

        string reacao;
        public string Reacao
        {
            get => reacao;
            set { reacao = value; RaisePropertyChanged(() => Reacao); }
        }

        string comentario;
        public string Comentario
        {
            get => comentario;
            set { comentario = value; RaisePropertyChanged(() => Comentario); }
        }

        double rowHeigth;
        public double RowHeigth
        {
            get => rowHeigth;
            set { rowHeigth = value; RaisePropertyChanged(() => RowHeigth); }
        }

        double rowHeigthImages;
        public double RowHeigthImages
        {
            get => rowHeigthImages;
            set { rowHeigthImages = value; RaisePropertyChanged(() => RowHeigthImages); }
        }

        double rowHeigthAnexos;
        public double RowHeigthAnexos
        {
            get => rowHeigthAnexos;
            set { rowHeigthAnexos = value; RaisePropertyChanged(() => RowHeigthAnexos); }
        }

        public void OnAppearing()
        {
        }
    }
}
