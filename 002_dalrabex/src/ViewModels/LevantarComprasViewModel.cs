namespace dalrabex.ViewModels
{
    public class LevantarComprasViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
