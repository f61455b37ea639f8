/*
 * One profile entry of a user; CardHelper turns each into a separate card.
 */
using System;
using dalrabex.Enums;

namespace dalrabex.Models
{
    public class Perfil
    {
        public TipoUtilizador PerfilID { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDeValidade { get; set; }
        public string Cargo { get; set; }
    }
}
