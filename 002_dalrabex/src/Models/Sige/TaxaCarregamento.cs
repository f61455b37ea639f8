namespace dalrabex.Models.Sige
{
    // The fee of a top-up and what the payer transfers with it.
    public class TaxaCarregamento
    {
        public decimal Taxa { get; set; }
        public decimal MontanteATransferir { get; set; }
    }
}
