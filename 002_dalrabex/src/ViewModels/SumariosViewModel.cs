namespace dalrabex.ViewModels
{
    public class SumariosViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
