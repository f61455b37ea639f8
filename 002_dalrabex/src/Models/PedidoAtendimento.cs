/*
 * A meeting request whose date text and state description are set directly, unlike Atendimento,
 * which derives them from its state.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class PedidoAtendimento
    {
        public DateTime Data { get; set; }
        public string DataMostrar { get; set; }
        public string Observacao { get; set; }
        public string DescricaoEstadoReuniao { get; set; }
        public string Sala { get; set; }
        public string ObservacaoDT { get; set; }
    }
}
