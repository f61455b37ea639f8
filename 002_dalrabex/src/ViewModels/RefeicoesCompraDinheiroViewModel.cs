namespace dalrabex.ViewModels
{
    public class RefeicoesCompraDinheiroViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
