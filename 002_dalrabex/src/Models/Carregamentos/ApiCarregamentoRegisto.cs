/*
 * Billing registration data for a user's top-ups: a GUID, the user's id, and name, tax number,
 * address, email and phone fields. Every field is a string except UtilizadorID.
 */
namespace dalrabex.Models.Carregamentos
{
    // The billing data a card registers for top-ups.
    public class ApiCarregamentoRegisto
    {
        public string GUID { get; set; }
        public int UtilizadorID { get; set; }
        public string Nome { get; set; }
        public string Nif { get; set; }
        public string Morada { get; set; }
        public string CodPostal { get; set; }
        public string Localidade { get; set; }
        public string Email { get; set; }
        public string Telemovel { get; set; }
        public string TelemovelAlternativo { get; set; }
    }
}
