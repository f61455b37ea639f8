/*
 * One assessment instrument of a subject: its description, its date and its grade as text.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Server
{
    public class InstrumentoDeAvaliacaoServer
    {
        public string Disciplina { get; set; }
        public string Descricao { get; set; }
        public DateTime Data { get; set; }
        public string NotaDescricao { get; set; }
    }
}
