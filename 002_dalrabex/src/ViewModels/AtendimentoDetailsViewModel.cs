namespace dalrabex.ViewModels
{
    public class AtendimentoDetailsViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
