namespace dalrabex.ViewModels.Carregamentos
{
    public class RegistoCarregamentoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
