/*
 * One line of an assessment's detail: its category, its text and its grade as text.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class AvaliacaoDetails
    {
        public Enums.CategoriasDetalhesAvaliacao Tipo { get; set; }
        public string Descricao { get; set; }
        public string Nota { get; set; }
    }
}
