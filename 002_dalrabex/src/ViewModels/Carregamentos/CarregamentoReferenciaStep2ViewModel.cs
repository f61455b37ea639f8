namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentoReferenciaStep2ViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
