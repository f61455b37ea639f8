/*
 * A page model that only sets its page title; its appearing hook does nothing.
 */
namespace dalrabex.ViewModels.Carregamentos
{
    // The payment provider's contacts.
    public class ContactosCarregamentosViewModel : BaseViewModel
    {
        public ContactosCarregamentosViewModel()
        {
            Title = "Contactos";
        }

        public void OnAppearing()
        {
        }
    }
}
