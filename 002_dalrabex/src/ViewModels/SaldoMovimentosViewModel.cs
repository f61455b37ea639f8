namespace dalrabex.ViewModels
{
    public class SaldoMovimentosViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
