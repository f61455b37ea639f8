/*
 * SaldoMostar formats the balance to two decimals in the current culture and appends the currency
 * text.
 */
namespace dalrabex.Models.Sige
{
    // A card's balance.
    public class SaldoMio
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public decimal Saldo { get; set; }
        public string Moeda { get; set; }
        public string SaldoMostar => $"{Saldo:N2} {Moeda}";
    }
}
