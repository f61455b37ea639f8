/*
 * Checks profile menus and card building directly, without the phone or the server. Forms must be
 * initialised and RequestProvider registered before the services under test ask for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dalrabex.Enums;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.Sige.Access;
using Xunit;

namespace dalrabex.Tests
{
    public class MenuTests
    {
        public MenuTests()
        {
            // Runs before each test, because xUnit creates a new instance of the class for every
            // test.
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), new Android.OS.Bundle());
            // As App does before any service asks for it.
            Xamarin.Forms.DependencyService.Register<Services.RequestProvider.RequestProvider>();
        }

        /// <summary>
        /// An unknown profile value gets no tiles, and Docentes and Invertigadores get the same
        /// menu.
        /// </summary>
        [Theory]
        [InlineData(TipoUtilizador.Aluno, "Cartão|Saldo e movimentos|Moodle|@Campus")]
        [InlineData(TipoUtilizador.Colaborador, "Cartão|Picagens|Ausências|Ferias|Moodle")]
        [InlineData(TipoUtilizador.Docentes, "Cartão|Acessos|Moodle|@Campus")]
        [InlineData(TipoUtilizador.Invertigadores, "Cartão|Acessos|Moodle|@Campus")]
        [InlineData((TipoUtilizador)99, "")]
        public void EachProfileHasItsMenu(TipoUtilizador perfil, string tiles)
        {
            var menu = new PerfilService().GetMenus(perfil);
            Assert.Equal(tiles, string.Join("|", menu.Select(m => m.Text)));
        }

        [Fact]
        public void AUserGetsOneCardPerProfileAndOnlyTheStudentCardShowsItsValidity()
        {
            var user = new UtilizadorSigeServer
            {
                IDAlunoSige = 7, Processo = 1234, Nome = "Ana", ValidadeCartaoTexto = "31-08-2027",
                Perfis = new List<Perfil>
                {
                    new Perfil { PerfilID = TipoUtilizador.Aluno, Cargo = "Aluno", DataDeValidade = new DateTime(2027, 8, 31) },
                    new Perfil { PerfilID = TipoUtilizador.Colaborador, Cargo = "Colaborador", DataDeValidade = new DateTime(2027, 8, 31) },
                },
            };

            // There is one card per profile, each with its own UID and with the user's IDAlunoSige
            // as Id. Only the Aluno card gets the validity year, label and text; the other card
            // gets empty strings for all three.
            var cards = CardHelper.GetCards(user);

            Assert.Equal(2, cards.Count);
            Assert.NotEqual(cards[0].UID, cards[1].UID);
            Assert.All(cards, c => Assert.Equal(7, c.Id));
            Assert.Equal(("2027", "Válido até", "31-08-2027"), (cards[0].Validade, cards[0].LabelValidade, cards[0].ValidadeCartaoTexto));
            Assert.Equal(("", "", ""), (cards[1].Validade, cards[1].LabelValidade, cards[1].ValidadeCartaoTexto));
        }
    }
}
