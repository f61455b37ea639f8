/*
 * A subject name with four grade strings, Nota1 to Nota4, kept as text.
 */
namespace dalrabex.Models
{
    public class AvaliacoesItem
    {
        public string NomeDisciplina { get; set; }
        public string Nota1 { get; set; }
        public string Nota2 { get; set; }
        public string Nota3 { get; set; }
        public string Nota4 { get; set; }
    }
}
