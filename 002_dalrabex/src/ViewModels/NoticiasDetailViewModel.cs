namespace dalrabex.ViewModels
{
    public class NoticiasDetailViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
