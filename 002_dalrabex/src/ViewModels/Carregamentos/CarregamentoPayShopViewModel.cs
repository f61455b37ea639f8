namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentoPayShopViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
