namespace dalrabex.Models
{
    // How to reach the school.
    public class ContactosEscola
    {
        public string Telefone { get; set; }
        public string Email { get; set; }
        public string Morada { get; set; }
    }
}
