using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class Atendimento
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string DataMostrar { get; set; }
        public string HoraTrim { get; set; }
        public string DescricaoEstadoReuniao { get; set; }
        public string ImageEstado { get; set; }
        public bool MostraCancelar { get; set; }
        public bool MostraDetalhes { get; set; }
        public bool MostraPedir { get; set; }
    }
}
