namespace dalrabex.ViewModels
{
    public class RegistoDiarioReacaoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
