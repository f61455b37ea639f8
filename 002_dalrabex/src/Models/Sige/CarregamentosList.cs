/*
 * One top-up option in a list: its type, label, image name and payment mode.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Sige
{
    public class CarregamentosList
    {
        public Enums.TiposCarregamentosMultibanco Tipo { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public Enums.ModoPagamento Modo { get; set; }
    }
}
