namespace dalrabex.ViewModels
{
    public class NewCardBySigeViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
