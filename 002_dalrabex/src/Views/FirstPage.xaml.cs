/*
 * Hides the Shell navigation bar on this page, binds the page to a new FirstPageViewModel, and
 * passes each appearing event on to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using dalrabex.Models;
using dalrabex.Views;
using dalrabex.ViewModels;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;

namespace dalrabex.Views
{
    public partial class FirstPage : BaseView
    {
        FirstPageViewModel _viewModel;


        public FirstPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The same instance is kept in _viewModel so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new FirstPageViewModel();
        }



        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }



    }
}
