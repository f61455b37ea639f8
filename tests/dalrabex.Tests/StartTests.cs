/*
 * Checks the shell's start screen, which account a page opened by route uses, and that pages which
 * load a list ask the server only once.
 */
using Xunit;

namespace dalrabex.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheProgramStartsOnTheShellsTabs()
        {
            using var phone = new Phone();
            var screen = phone.Start();
            // An asterisk marks the selected tab, and the card tab is the one chosen at start.
            Assert.Contains("[tab] Cartão *", screen);
            Assert.Contains("[tab] Definições", screen);
            Assert.DoesNotContain("Início", screen);

            Assert.Contains("[tab] Definições *", phone.Run("tap Definições"));
        }

        [Fact]
        public void APageOpenedByItsRouteIsForTheCardInUse()
        {
            using var phone = new Phone();
            phone.Start();
            phone.AddAccount();
            phone.Run("tap Definições", "tap Adicionar conta");
            phone.AddAccount("rui@example.org", "outra");
            // The route opens for the account added last through the settings tab, not for the
            // first one.
            Assert.StartsWith("== Comportamento\nRui Costa", phone.Open("ComportamentoPage"));
        }

        // A page whose list refreshes as it loads asks the server once: a failure is told once.
        [Theory]
        [InlineData("FaltasPage")]
        [InlineData("AgendaPage")]
        [InlineData("RefeicoesPage")]
        [InlineData("SumariosPage")]
        [InlineData("AvaliacoesPage")]
        public void APageAsksTheServerOnce(string route)
        {
            using var phone = new Phone();
            phone.Start();
            phone.AddAccount();
            // The test relies on this id making the server request fail. Each failed request
            // yields one alert line, so exactly one such line means one request.
            phone.Store.List("users")[0]["Utilizador"]["IDAlunoSige"] = 999;
            Assert.Single(phone.Open(route).Split('\n'), l => l.StartsWith("[alert]"));
        }
    }
}
