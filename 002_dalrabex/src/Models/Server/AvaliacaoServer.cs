using System.Collections.Generic;

namespace dalrabex.Models.Server
{
    public class AvaliacaoServer
    {
        public string Disciplina { get; set; }
        public bool IsModulo { get; set; }
        public int Periodo { get; set; }
        public string Nota { get; set; }
        public IEnumerable<object> Parametros { get; set; }
        public string Sintese { get; set; }
        public string NotaDescricao { get; set; }
    }
}
