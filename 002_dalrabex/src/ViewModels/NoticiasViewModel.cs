namespace dalrabex.ViewModels
{
    public class NoticiasViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
