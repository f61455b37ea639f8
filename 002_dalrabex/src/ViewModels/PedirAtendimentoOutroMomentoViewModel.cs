namespace dalrabex.ViewModels
{
    public class PedirAtendimentoOutroMomentoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
