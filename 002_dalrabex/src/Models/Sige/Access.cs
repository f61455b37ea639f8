/*
 * One pass through an access point. Entrada is true only when Sentido is exactly "Entrada", so any
 * other text, null included, counts as an exit.
 */
using System;

namespace dalrabex.Models.Sige
{
    public class Access
    {
        public DateTime Data { get; set; }
        public bool Autorizado { get; set; }
        public string Local { get; set; }
        public string PontoAcesso { get; set; }
        public string Resultado { get; set; }
        public string Sentido { get; set; }
        public string Autorizacao { get; set; }
        public bool Entrada => Sentido == "Entrada";
    }
}
