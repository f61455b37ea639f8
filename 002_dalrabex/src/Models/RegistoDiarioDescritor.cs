/*
 * A descriptor name, its rating text and the IsTexto flag.
 */
namespace dalrabex.Models
{
    public class RegistoDiarioDescritor
    {
        public string Nome { get; set; }
        public string Avaliacao { get; set; }
        public bool IsTexto { get; set; }
    }
}
