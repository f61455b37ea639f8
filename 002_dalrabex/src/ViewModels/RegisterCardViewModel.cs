namespace dalrabex.ViewModels
{
    public class RegisterCardViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
