namespace dalrabex.ViewModels
{
    public class FaltasViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
