using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using dalrabex.Services.SecureStorage;
using Xunit;

namespace dalrabex.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Reads back the cards the app saved, blocking on the task with Result so the tests can
        /// compare them directly.
        /// </summary>
        static System.Collections.Generic.List<Models.Card> StoredCards() => new SecureStorageService().GetCredentials().Result;

        [Fact]
        public void WithNoCardTheAppAsksForAnAccountAndWithCardsItOpensOnTheRefreshedCard()
        {
            using var phone = new Phone();
            // With no saved card the first screen is the add-account page. After adding one, the
            // app lands on the card tab, marked with an asterisk.
            Assert.StartsWith("== Adicionar conta", phone.Start());
            Assert.Contains("[tab] Cartão *", phone.AddAccount());
            phone.Run("tap Definições", "tap Adicionar conta");
            phone.AddAccount("rui@example.org", "outra");

            // The first user's name is changed on the server between starts. The saved cards can
            // only carry the new name if the app refreshed them at start.
            phone.Store.List("users")[0]["Utilizador"]["Nome"] = "Ana Sofia Silva";
            Assert.Contains("[tab] Cartão *", phone.Start());
            // The saved cards keep the order in which the accounts were added.
            Assert.Equal(new[] { "Ana Sofia Silva", "Rui Costa" }, StoredCards().Select(c => c.Nome));
        }

        [Theory]
        [InlineData("Email e senha", "Email", "ana@example.org", "Senha", "segredo")]
        [InlineData("Número de processo e senha", "Número de processo", "5501", "Senha", "segredo")]
        [InlineData("Número de cartão e PIN", "Número de cartão", "C0101", "Pin", "4321")]
        [InlineData("Username e password da escola", "Username", "ana.silva", "Password", "segredo")]
        public void EachAccountPageLogsInAndStoresTheUsersCards(string kind, string loginLabel, string login, string passLabel, string pass)
        {
            using var phone = new Phone();
            phone.Start();
            // Every account page first asks for the school, then takes two fields and confirms.
            var screen = phone.Run("tap " + kind, "answer " + Phone.School, $"type {loginLabel} {login}", $"type {passLabel} {pass}", "tap Confirmar");

            Assert.Contains("[tab] Cartão *", screen);
            var card = Assert.Single(StoredCards());
            // All four ways of logging in name the same seed user, 101.
            Assert.Equal(101, card.Id);
            Assert.StartsWith("http://127.0.0.1:", card.URLSige);
        }

        [Fact]
        public void AWrongPasswordShowsTheAlertAndStoresNothing()
        {
            using var phone = new Phone();
            phone.Start();
            // A rejected login shows the server's message as an alert.
            Assert.Contains("[alert] Alerta: Credenciais inválidas", phone.AddAccount(password: "errada"));
            Assert.Empty(StoredCards());
        }

        [Fact]
        public void WithTheServerDownTheLoadingScreenOffersARetry()
        {
            using var phone = new Phone();
            // Starting without the server leaves the loading screen on its no-connection message.
            var screen = phone.Start(server: false);
            Assert.Contains("Sem ligação á internet", screen);

            // Once the server is up, retrying reaches the add-account page, since no card is
            // saved.
            phone.StartServer();
            Assert.StartsWith("== Adicionar conta", phone.Run("tap Voltar a tentar"));
        }

        [Fact]
        public void AnAddressThatAnswersAWebPageIsToldAtTheStart()
        {
            using var phone = new Phone();
            // Binding to port 0 lets the system pick an unused port. The listener is stopped so
            // that HttpListener can take that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using var portal = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
            portal.Start();
            // Every request to the portal, whatever its path, gets the same HTML page back.
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    var context = await portal.GetContextAsync();
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes("<html>Wi-Fi</html>"));
                    context.Response.Close();
                }
            });
            // Points the identity address at the portal. The start then gets HTML where the app
            // expects an answer from its server, and must show an alert.
            Environment.SetEnvironmentVariable("DALRABEX_IDENTITY_ENDPOINT", $"http://127.0.0.1:{port}/identity");
            Assert.Contains("[alert] Alerta", phone.Start(server: false));
        }

        [Fact]
        public void TheAccountsListTheStoredCardsWithTheirBalanceAndRemoveOne()
        {
            using var phone = new Phone();
            phone.Start();
            phone.AddAccount();
            // Added from the settings tab, which goes back to its root.
            phone.Run("tap Definições", "tap Adicionar conta", "tap Número de processo e senha", "answer " + Phone.School, "type Número de processo 7702", "type Senha outra", "tap Confirmar");

            var screen = phone.Run("tap Definições", "tap Contas");
            // The student's line shows the balance from the Saldo route, the sum of her movements,
            // with the euro sign as the default currency.
            Assert.Contains("Ana Silva (Aluno)\n0.00 €", screen);
            Assert.Contains("Rui Costa (Colaborador)", screen);

            // Removing takes a tap on the account and then the Remover choice. Only card 101 stays
            // saved.
            screen = phone.Run("tap Rui Costa (Colaborador)", "answer Remover");
            Assert.DoesNotContain("Rui Costa (Colaborador)", screen);
            Assert.Equal(new[] { 101 }, StoredCards().Select(c => c.Id));
        }

        [Fact]
        public void CreatingAnAccountSendsTheInstructionsToAKnownAddress()
        {
            using var phone = new Phone();
            phone.Start();
            phone.Run("tap Email e senha", "answer " + Phone.School, "tap Ainda não tenho conta", "answer " + Phone.School, "type Email ana@example.org", "tap Registar");

            // Single also proves the registration was sent exactly once.
            Assert.Equal("ana@example.org", (string)Assert.Single(phone.Store.List("registos"))["Email"]);
        }
    }
}
