using Xamarin.Forms;

namespace dalrabex.Views.Carregamentos
{
    public class CarregamentosWizardHost : dalrabex.Views.BaseView
    {
        public CarregamentosWizardHost()
        {
            Title = "Carregamentos";
        }
    }
}
