namespace dalrabex.ViewModels
{
    // Adds an account with the card number and PIN, or with the school's username and password.
    public class NewCardBySigeViewModel : NewCardViewModel
    {
        protected override string LoginPath => "/magic/Utilizador/Login";
    }
}
