namespace dalrabex.ViewModels
{
    public class AvaliacaoDetailsViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
