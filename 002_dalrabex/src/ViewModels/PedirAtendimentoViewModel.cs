namespace dalrabex.ViewModels
{
    public class PedirAtendimentoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
