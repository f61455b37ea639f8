/*
 * A subject's result for one term: its grade and synthesis, the grades of its assessed domains,
 * and an IsModulo flag.
 */
using System.Collections.Generic;

namespace dalrabex.Models.Server
{
    public class AvaliacaoServer
    {
        public string Disciplina { get; set; }
        public bool IsModulo { get; set; }
        public int Periodo { get; set; }
        public string Nota { get; set; }
        /// <summary>
        /// Parametros starts as an empty list, so it can be enumerated without a null check unless
        /// something sets it to null.
        /// </summary>
        public IEnumerable<ParametroServer> Parametros { get; set; } = new List<ParametroServer>();
        public string Sintese { get; set; }
        public string NotaDescricao { get; set; }
    }

    // One assessed domain of a subject in a term, with its grade.
    public class ParametroServer
    {
        public string Descricao { get; set; }
        public string Nota { get; set; }
    }
}
