namespace dalrabex.ViewModels.Carregamentos
{
    public class PaymentMBWayViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
