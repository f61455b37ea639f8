namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentoReferenciaMBViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
