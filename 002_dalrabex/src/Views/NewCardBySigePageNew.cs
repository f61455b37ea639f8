/*
 * Sets up the shared login layout for card-number and PIN authentication, gives it its own view
 * model, and passes the GUIDCACHE navigation parameter and the page-appearing event on to that
 * view model.
 */
using Microsoft.Maui.Controls;

namespace dalrabex.Views
{
    [QueryProperty(nameof(GUIDCACHE), nameof(GUIDCACHE))]
    public class NewCardBySigePageNew : BaseLoginPage
    {
        private dalrabex.ViewModels.NewCardBySigeViewModel _viewModel;

        public string GUIDCACHE
        {
            get => _viewModel?.GUIDCACHE;
            set
            {
                // A value set while no view model exists is discarded rather than stored.
                if (_viewModel != null)
                    _viewModel.GUIDCACHE = value;
            }
        }

        public NewCardBySigePageNew()
        {
            PageTitle = "AUTENTICAR";
            SubTitle = "Em caso de desconhecimento de algum dos campos seguintes, contactar a escola.";

            LoginLabel = "Número de cartão";
            PasswordLabel = "Pin";
            LoginPlaceholder = "Digite o número do cartão";
            PasswordPlaceholder = "Digite o pin";

            ShowRegisterLink = false;

            _viewModel = new dalrabex.ViewModels.NewCardBySigeViewModel();
            BindCommands(_viewModel, "Login", "Pass", "CancelCommand", "SaveCommand", null);

            SchoolEntry.SetBinding(Entry.TextProperty, "Escola.Name");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base page's own appearing logic, so the view model reacts each time
            // the page is shown.
            _viewModel.OnAppearing();
        }
    }
}
