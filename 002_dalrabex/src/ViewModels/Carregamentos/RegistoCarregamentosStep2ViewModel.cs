namespace dalrabex.ViewModels.Carregamentos
{
    public class RegistoCarregamentosStep2ViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
