using System;
using System.Collections.Generic;
using System.Linq;

namespace dalrabex.Models
{
    // A paid purchase waiting to be picked up, with its products and the code shown at the counter.
    public class CompraMIO
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDaCompra { get; set; }
        public decimal Total { get; set; }
        public string QRCODE { get; set; }
        public List<ProdutoCompraMIO> Produtos { get; set; } = new List<ProdutoCompraMIO>();
        public string ProdutosSemValidade { get; set; }

        public string StringDataDaCompra => DataDaCompra.ToString("dd-MM-yyyy HH:mm");
        public bool TemProdutosSemValidade => !string.IsNullOrEmpty(ProdutosSemValidade);
        public int TotalDeProdutos => Produtos.Sum(p => p.Quantidade);
        public string TotalString => Total.ToString("N2");
    }
}
