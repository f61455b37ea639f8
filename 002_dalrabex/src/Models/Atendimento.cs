/*
 * A meeting slot whose display properties all derive from Estado.
 */
using System;
using System.Globalization;

namespace dalrabex.Models
{
    // A meeting slot of the class director: free, or booked by this student (with its QR code).
    public class Atendimento
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Sala { get; set; }
        public string Estado { get; set; }
        public string Observacao { get; set; }
        public string ObservacaoDT { get; set; }
        public string QRCODE { get; set; }

        /// <summary>
        /// The comparison is exact and case-sensitive, so any other state, null included, counts as
        /// free: it shows the request action and hides cancel and details.
        /// </summary>
        bool Marcado => Estado == "Marcado";
        /// <summary>
        /// Day and month names come out in Portuguese whatever the device culture.
        /// </summary>
        public string DataMostrar => Data.ToString("dddd, dd MMMM", new CultureInfo("pt-PT"));
        public string HoraTrim => Data.ToString("HH:mm");
        public string DescricaoEstadoReuniao => Marcado ? "Reunião marcada" : "";
        public string ImageEstado => Marcado ? "marcado.png" : "";
        public bool MostraCancelar => Marcado;
        public bool MostraDetalhes => Marcado;
        public bool MostraPedir => !Marcado;
    }
}
