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
    public class NewCardBySigeViewModel : BaseViewModel
    {
        public Command CancelCommand { get; }
        public Command SaveCommand { get; }

        public NewCardBySigeViewModel()
        {
        }

        IdentityServer escola;
        public IdentityServer Escola
        {
            get => escola;
            set { escola = value; RaisePropertyChanged(() => Escola); }
        }

        string login;
        public string Login
        {
            get => login;
            set { login = value; RaisePropertyChanged(() => Login); }
        }

        string pass;
        public string Pass
        {
            get => pass;
            set { pass = value; RaisePropertyChanged(() => Pass); }
        }

        public void OnAppearing()
        {
        }
    }
}
