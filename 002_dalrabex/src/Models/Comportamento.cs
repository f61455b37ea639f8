/*
 * A dated record holding a grade as text and a description.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class Comportamento
    {
        public DateTime Date { get; set; }
        public string GrauText { get; set; }
        public string Descricao { get; set; }
    }
}
