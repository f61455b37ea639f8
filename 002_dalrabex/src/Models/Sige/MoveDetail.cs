/*
 * One product line of a movement: product, quantity and value.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Sige
{
    public class MoveDetail
    {
        public string Produto { get; set; }
        public int Quant { get; set; }
        public decimal Valor { get; set; }
    }
}
