/*
 * One absence from the server: subject, type, date and hour text, plus a settable Selected flag.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Server
{
    public class FaltaServer
    {
        public int Id { get; set; }
        public string Disciplina { get; set; }
        public string Tipo { get; set; }
        public DateTime Data { get; set; }
        public string Hora { get; set; }
        public bool Selected { get; set; }
    }
}
