/*
 * User record with a profile list; CardHelper copies its fields into one card per profile.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class UtilizadorSigeServer
    {        
        public int ID { get; set; }
        public int IDAlunoSige { get; set; }
        public int Processo { get; set; }
        public string NIF { get; set; }
        public string Nome { get; set; }        
        public string UserName { get; set; }
        public string Escola { get; set; }
        public string EscolaMISI { get; set; }
        public string Turma { get; set; }
        public string Ano { get; set; }
        public string Ciclo { get; set; }        
        public int TipoRefeicoes { get; set; }
        /// <summary>
        /// CardHelper fills card validity from each Perfil's DataDeValidade, not from this field.
        /// </summary>
        public DateTime ValidadeCartao { get; set; }
        public string CardSerial { get; set; }        
        /// <summary>
        /// Must be non-null before CardHelper.GetCards iterates over it.
        /// </summary>
        public List<Perfil> Perfis { get; set; }        
        public string Cargo { get; set; }
        public string CartaoEstado { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Copied only into cards for Aluno profiles; other cards get an empty string.
        /// </summary>
        public string ValidadeCartaoTexto { get; set; }
    }
}
