namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentosPaymentViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
