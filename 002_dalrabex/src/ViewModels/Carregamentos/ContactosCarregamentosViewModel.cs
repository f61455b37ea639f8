namespace dalrabex.ViewModels.Carregamentos
{
    public class ContactosCarregamentosViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
