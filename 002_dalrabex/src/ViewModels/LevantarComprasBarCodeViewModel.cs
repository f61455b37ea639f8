namespace dalrabex.ViewModels
{
    public class LevantarComprasBarCodeViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
