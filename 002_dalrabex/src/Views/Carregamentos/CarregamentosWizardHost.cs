/*
 * Gets ItemId from the Shell query into a plain BaseViewModel, and each time it appears asks
 * CarregamentosService for the registration of that view model's Selected card. A null Value
 * routes to RegistoCarregamentoPage and anything else to CarregamentosPage, passing ItemId on; the
 * leading '../' takes this page off the stack first.
 */
using dalrabex.Services.Educandos.Carregamentos;
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views.Carregamentos
{
    // The way into top-ups: a card registered for them goes to the methods, one not yet to the registration.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentosWizardHost : BaseView
    {
        readonly BaseViewModel _viewModel = new BaseViewModel();

        public CarregamentosWizardHost()
        {
            Title = "Carregamentos";
            BindingContext = _viewModel;
        }

        public string ItemId
        {
            set => _viewModel.ItemId = value;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var registo = await DependencyService.Get<CarregamentosService>().GetRegistoAsync(_viewModel.Selected);
            var pagina = registo.Value == null ? nameof(RegistoCarregamentoPage) : nameof(CarregamentosPage);
            await Shell.Current.GoToAsync($"../{pagina}?ItemId={_viewModel.ItemId}");
        }
    }
}
