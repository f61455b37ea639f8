/*
 * Plain settings bag holding two URI strings and two key strings.
 */
namespace dalrabex.Models
{
    public class Configuracao
    {
        public string ApiKeyPassword { get; set; }
        public string URIUnicard { get; set; }
        public string URIIdonic { get; set; }
        public string ApiKeyIdonic { get; set; }
    }
}
