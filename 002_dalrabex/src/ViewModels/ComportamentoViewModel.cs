namespace dalrabex.ViewModels
{
    public class ComportamentoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
