namespace dalrabex.ViewModels
{
    public class ConsultarHorarioViewModel : BaseViewModel
    {
        public void OnAppearing()
        {
        }
    }
}
