/*
 * Holds one day entry: an identifier, a DateTime, and a separate DiaString that nothing here keeps
 * in sync.
 */
using System;

namespace dalrabex.Models
{
    public class ItemFerias
    {
        public string Id { get; set; }
        public DateTime Dia { get; set; }

        public string Aprovado { get; set; }
        public string Tipo { get; set; }
        public string DiaString { get; set; }
    }
}
