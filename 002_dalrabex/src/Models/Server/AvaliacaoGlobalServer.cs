/*
 * The server's assessment reply: overall appraisals per term and per-subject evaluations.
 * PeriodoServer pairs a term number with its description.
 */
using System.Collections.Generic;

namespace dalrabex.Models.Server
{
    public class AvaliacaoGlobalServer
    {
        public IEnumerable<AvaliacaoGlobal> AvaliacoesGlobais { get; set; }
        public List<AvaliacaoServer> Evaluations { get; set; }
    }

    public class PeriodoServer
    {
        public int Periodo { get; set; }
        public string Descricao { get; set; }
    }
}
