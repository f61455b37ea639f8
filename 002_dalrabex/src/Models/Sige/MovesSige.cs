/*
 * One account movement: its date, description, amount and a balance figure.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models.Sige
{
    public class MovesSige
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public decimal Saldo { get; set; }
    }
}
