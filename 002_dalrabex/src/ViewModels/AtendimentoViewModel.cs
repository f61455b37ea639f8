namespace dalrabex.ViewModels
{
    public class AtendimentoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
