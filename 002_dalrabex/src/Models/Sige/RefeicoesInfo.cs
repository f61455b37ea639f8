using System;
using System.Collections.Generic;

namespace dalrabex.Models.Sige
{
    // A meal order on its way to payment: its lines and the amount to pay.
    public class RefeicoesInfo
    {
        public List<RefeicaoPagamento> Refeicoes { get; set; } = new List<RefeicaoPagamento>();
        public decimal Montante { get; set; }
    }

    // One line of a meal order.
    public class RefeicaoPagamento
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string PeriodoName { get; set; }
        public string ProdutoName { get; set; }
        public decimal PrecoFormatado { get; set; }
    }
}
