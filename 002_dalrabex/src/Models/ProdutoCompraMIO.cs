/*
 * A purchased product line. PrecoString formats Preco with two decimals in the current culture.
 */
namespace dalrabex.Models
{
    public class ProdutoCompraMIO
    {
        public string Descricao { get; set; }
        public int Quantidade { get; set; }
        public decimal Preco { get; set; }
        public string PrecoString => Preco.ToString("N2");
    }
}
