/*
 * A user's card as the app holds it: identity, profile, validity and contact data, plus the school
 * server it belongs to. IDAlunoSige is only an alias of Id. URLSige falls back to the singleton's
 * current card server endpoint until a server is set for the card.
 */
using System;
using dalrabex.Enums;

namespace dalrabex.Models
{
    public class Card
    {
        public string UID { get; set; }
        public int Id { get; set; }
        public int IDAlunoSige => Id;
        public string Processo { get; set; }
        public string Nome { get; set; }
        public TipoUtilizador PerfilID { get; set; }
        public string TipoUtilizador { get; set; }
        public string Validade { get; set; }
        public string CardSerial { get; set; }
        public int TipoRefeicoes { get; set; }
        public DateTime ValidadeCartao { get; set; }
        public string UserName { get; set; }
        public string CartaoEstado { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public string ValidadeCartaoTexto { get; set; }
        public string LabelValidade { get; set; }
        // The school's server the card was added at; a card refreshed from the card server uses that server.
        string urlSige;
        public string URLSige
        {
            // The fallback is read on each get, so it follows later changes to BaseUnicardURI.
            // Setting null restores it.
            get => urlSige ?? GlobalSetting.Instance.BaseUnicardEndpoint;
            set => urlSige = value;
        }
        public string Turma { get; set; }
        public string Moeda { get; set; }
    }
}
