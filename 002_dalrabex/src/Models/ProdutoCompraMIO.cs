using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class ProdutoCompraMIO
    {
        public string Descricao { get; set; }
        public string PrecoString { get; set; }
        public int Quantidade { get; set; }
    }
}
