namespace dalrabex.ViewModels
{
    public class TarefasDetailViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
