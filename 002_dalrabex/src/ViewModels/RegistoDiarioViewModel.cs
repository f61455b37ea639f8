namespace dalrabex.ViewModels
{
    public class RegistoDiarioViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
