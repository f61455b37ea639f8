namespace dalrabex.ViewModels
{
    public class ContasViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
