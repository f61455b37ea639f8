namespace dalrabex.ViewModels
{
    public class RegistoDiarioDetailsViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
