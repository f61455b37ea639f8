namespace dalrabex.ViewModels
{
    public class InstrumentosDeAvaliacaoViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
