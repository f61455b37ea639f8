namespace dalrabex.ViewModels.Carregamentos
{
    public class PaymentMethodsViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
