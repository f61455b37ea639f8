/*
 * Payment reference data: entity, reference and amount as text, with a decimal fee.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Sige
{
    public class ReferenciasMB
    {
        public string Entidade { get; set; }
        public string Referencia { get; set; }
        public string Montante { get; set; }
        public decimal Comissao { get; set; }
    }
}
