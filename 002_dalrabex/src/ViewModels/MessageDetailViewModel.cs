namespace dalrabex.ViewModels
{
    public class MessageDetailViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
