/*
 * A published daily record reduced to display strings: its date, assessed aspects and reaction
 * texts, plus whether a poster was published.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class RegistoDiarioPublicado
    {
        public int Id { get; set; }
        public string DataMostrar { get; set; }
        public bool CartazPublicado { get; set; }
        public string AspetosAvaliados { get; set; }
        public string ReacaoTextoMostrar { get; set; }
        public string ReacaoMostrar { get; set; }
    }
}
