namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentoReferenciaMBAnoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
