namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentoMBWayViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
