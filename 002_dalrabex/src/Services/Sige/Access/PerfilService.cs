/*
 * Chooses a menu for a user profile from four fixed lists, one per TipoUtilizador value. Every
 * list starts with the card option and includes Moodle. Aluno adds balance and @Campus, and
 * Colaborador adds Picagens, Ausências and Ferias. Docentes and Invertigadores share identical
 * entries for access and @Campus. Each list is built anew on every read, so callers can change
 * what they receive without affecting later calls.
 */
using System;
using System.Collections.Generic;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Essentials;
using System.Net.Http;
using dalrabex.Helpers;
using System.Linq;
using dalrabex.Enums;

namespace dalrabex.Services.Sige.Access
{
    public class PerfilService : IPerfilService
    {
        readonly IRequestProvider _requestProvider;

        public PerfilService()
        {
            _requestProvider = Xamarin.Forms.DependencyService.Get<IRequestProvider>();
        }

        /// <summary>
        /// Each if compares against a different value, so at most one assignment runs. A value
        /// outside the four, such as (TipoUtilizador)0 or 5, returns the empty list created first.
        /// </summary>
        public List<ItemCard> GetMenus(TipoUtilizador perfil)
        {
            var r = new List<ItemCard>();

            if(perfil == TipoUtilizador.Aluno)
            {
                r = OpcoesAluno;
            }

            if (perfil == TipoUtilizador.Colaborador)
            {
                r = OpcoesColaborador;
            }

            if (perfil == TipoUtilizador.Docentes)
            {
                r = OpcoesDocente;
            }

            if (perfil == TipoUtilizador.Invertigadores)
            {
                r = OpcoesInvestigador;
            }

            return r;
        }

        #region Perfis

        static List<ItemCard> OpcoesAluno
        {
            get
            {
                // ToList copies the array into a new List, the type that GetMenus returns.
                return new ItemCard[]
                {
                    new ItemCard { Type = MenuEnumeration.UsarCartao, Text ="Cartão", ImageURL="UsarCartao.png"},
                    new ItemCard { Type = MenuEnumeration.SaldoMovimentos, Text="Saldo e movimentos", ImageURL = "SaldoEMovimentos.png"},
                    new ItemCard { Type = MenuEnumeration.AppMoodle, Text = "Moodle", ImageURL = "Agenda.png" },
                    new ItemCard { Type = MenuEnumeration.AppAcademica, Text = "@Campus", ImageURL = "Tarefas.png" },
                }.ToList();
            }
        }

        static List<ItemCard> OpcoesColaborador
        {
            get
            {
                return new ItemCard[]
                {
                    new ItemCard { Type = MenuEnumeration.UsarCartao, Text ="Cartão", ImageURL="UsarCartao.png"},
                    new ItemCard { Type = MenuEnumeration.Picagens, Text="Picagens", ImageURL="ConsultarAcesso.png"},
                    new ItemCard { Type = MenuEnumeration.Ausencias, Text="Ausências", ImageURL="Faltas.png"},
                    new ItemCard { Type = MenuEnumeration.Ferias, Text="Ferias", ImageURL="Atendimentos.png"},
                    new ItemCard { Type = MenuEnumeration.AppMoodle, Text = "Moodle", ImageURL = "Agenda.png" }
                }.ToList();
            }
        }

        /// <summary>
        /// Same four entries as OpcoesInvestigador; changing one list does not change the other.
        /// </summary>
        static List<ItemCard> OpcoesDocente
        {
            get
            {
                return new ItemCard[]
                {
                    new ItemCard { Type = MenuEnumeration.UsarCartao, Text ="Cartão", ImageURL="UsarCartao.png"},
                    new ItemCard { Type = MenuEnumeration.ConsultarAcesso, Text="Acessos", ImageURL="ConsultarAcesso.png"},
                    new ItemCard { Type = MenuEnumeration.AppMoodle, Text = "Moodle", ImageURL = "Agenda.png" },
                    new ItemCard { Type = MenuEnumeration.AppAcademica, Text = "@Campus", ImageURL = "Tarefas.png" },
                }.ToList();
            }
        }

        static List<ItemCard> OpcoesInvestigador
        {
            get
            {
                return new ItemCard[]
                {
                    new ItemCard { Type = MenuEnumeration.UsarCartao, Text ="Cartão", ImageURL="UsarCartao.png"},
                    new ItemCard { Type = MenuEnumeration.ConsultarAcesso, Text="Acessos", ImageURL="ConsultarAcesso.png"},
                    new ItemCard { Type = MenuEnumeration.AppMoodle, Text = "Moodle", ImageURL = "Agenda.png" },
                    new ItemCard { Type = MenuEnumeration.AppAcademica, Text = "@Campus", ImageURL = "Tarefas.png" },
                }.ToList();
            }
        }

        #endregion
    }
}
