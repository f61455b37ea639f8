namespace dalrabex.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
