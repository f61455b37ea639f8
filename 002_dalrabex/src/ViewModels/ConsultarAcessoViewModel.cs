namespace dalrabex.ViewModels
{
    public class ConsultarAcessoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
