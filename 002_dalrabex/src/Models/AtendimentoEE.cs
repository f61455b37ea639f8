/*
 * Pairs the class director's details with the list of meeting slots.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class AtendimentoEE
    {
        public InfoBaseAtendimento InfoBase { get; set; }
        public List<Atendimento> Atendimentos { get; set; }
    }
}
