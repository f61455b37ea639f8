/*
 * A term's overall appraisal and measures, with the term number and its description.
 */
namespace dalrabex.Models.Server
{
    public class AvaliacaoGlobal
    {
        public string Apreciacao { get; set; }
        public string Medidas { get; set; }
        public int Periodo { get; set; }
        public string PeriodoDescricao { get; set; }
    }
}
