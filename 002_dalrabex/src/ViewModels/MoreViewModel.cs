namespace dalrabex.ViewModels
{
    public class MoreViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
