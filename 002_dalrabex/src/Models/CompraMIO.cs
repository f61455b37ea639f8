using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class CompraMIO
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDaCompra { get; set; }
        public string StringDataDaCompra { get; set; }
        public List<ProdutoCompraMIO> Produtos { get; set; }
        public string ProdutosSemValidade { get; set; }
        public bool TemProdutosSemValidade { get; set; }
        public int TotalDeProdutos { get; set; }
        public string TotalString { get; set; }
        public string QRCODE { get; set; }
    }
}
