/*
 * The class director's name and email, and a preformatted text of meeting hours.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class InfoBaseAtendimento
    {
        public string DiretorTurma { get; set; }
        public string EmailDT { get; set; }
        public string HorarioAtendimentoShow { get; set; }
    }
}
