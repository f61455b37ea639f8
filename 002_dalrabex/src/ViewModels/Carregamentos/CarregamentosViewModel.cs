namespace dalrabex.ViewModels.Carregamentos
{
    public class CarregamentosViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
