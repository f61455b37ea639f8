/*
 * Turns one server user record into display cards, one card per entry in its Perfis list.
 * User-level fields are copied unchanged into every card, while profile fields vary per card. Only
 * Aluno profiles get validity text and a validity label.
 */
using dalrabex.Enums;
using dalrabex.Models;
using System;
using System.Collections.Generic;

namespace dalrabex.Helpers
{
    public class CardHelper
    {
        /// <summary>
        /// Perfis must not be null, since the loop reads it directly; an empty list returns an
        /// empty list. Each call creates fresh Guid values, so two calls for the same user give
        /// cards with different UID values.
        /// </summary>
        public static List<Card> GetCards(UtilizadorSigeServer u)
        {
            var utilizador = u;
            var perfis = u.Perfis;
            List<Card> r = new List<Card>();

            foreach (var item in perfis)
            {
                // Validade holds only the year as text. It stays empty for non-Aluno profiles and
                // for a date left at DateTime.MinValue.
                r.Add(new Card()
                {
                    UID = Guid.NewGuid().ToString(),
                    Id = utilizador.IDAlunoSige,
                    Processo = utilizador.Processo.ToString(),
                    Nome = utilizador.Nome,
                    Turma = utilizador.Turma,
                    PerfilID = item.PerfilID,
                    TipoUtilizador = item.Cargo,
                    Validade = item.PerfilID == TipoUtilizador.Aluno && item.DataDeValidade != DateTime.MinValue ?  item.DataDeValidade.Year.ToString() : "",
                    CardSerial = utilizador.CardSerial,
                    TipoRefeicoes = utilizador.TipoRefeicoes,
                    ValidadeCartao = item.DataDeValidade,
                    UserName = utilizador.UserName,
                    CartaoEstado = utilizador.CartaoEstado,
                    Email = utilizador.Email,
                    Telefone = utilizador.Telefone,                    
                    ValidadeCartaoTexto = item.PerfilID == TipoUtilizador.Aluno ?  u.ValidadeCartaoTexto : "",
                    LabelValidade = item.PerfilID == TipoUtilizador.Aluno ? "Válido até" : "",
                });
            }

            return r;
        }
    }
}
