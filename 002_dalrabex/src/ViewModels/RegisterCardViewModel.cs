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
    public class RegisterCardViewModel : BaseViewModel
    {
        public Command LoadItemsCommand { get; }
        public Command CancelCommand { get; }
        public Command RegistCommand { get; }

        public RegisterCardViewModel()
        {
        }

        IdentityServer escola;
        public IdentityServer Escola
        {
            get => escola;
            set { escola = value; RaisePropertyChanged(() => Escola); }
        }

        string email;
        public string Email
        {
            get => email;
            set { email = value; RaisePropertyChanged(() => Email); }
        }

        public void OnAppearing()
        {
        }
    }
}
