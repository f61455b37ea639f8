namespace dalrabex.ViewModels
{
    public class NewCardViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
