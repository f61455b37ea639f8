namespace dalrabex.ViewModels
{
    public class FirstPageViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
