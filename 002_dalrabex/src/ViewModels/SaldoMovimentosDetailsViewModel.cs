namespace dalrabex.ViewModels
{
    public class SaldoMovimentosDetailsViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
