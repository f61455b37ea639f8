namespace dalrabex.ViewModels.Carregamentos
{
    public class PaymentConfimationViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
