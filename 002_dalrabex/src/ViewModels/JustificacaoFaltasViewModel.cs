namespace dalrabex.ViewModels
{
    public class JustificacaoFaltasViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
