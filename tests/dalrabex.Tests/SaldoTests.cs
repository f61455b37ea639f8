/*
 * Checks the balance screen, a movement's detail, reloading on resume, an empty history and a
 * teacher's gate log. Each test seeds data into a Phone before Start, adds an account and compares
 * the screen text that Run or Open returns. Seed changes must come before Start. After Start the
 * resume test changes the live data through Store instead and reads the change back on the next
 * screen.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class SaldoTests
    {
        // Ana's card: a top-up of 20 then eleven lunches of 1.50, one a day.
        static Phone StudentWithMovements()
        {
            var phone = new Phone();
            // The balance works out as 20 − 11 × 1.50 = 3.50. Each lunch's two lines, 1.20 and
            // 0.30, add up to its 1.50, which the detail test checks.
            var moves = new JsonArray { new JsonObject { ["Id"] = 1, ["Data"] = new DateTime(2026, 9, 1, 8, 0, 0), ["Descricao"] = "Carregamento", ["Valor"] = 20m } };
            // i runs from 2 to 12, so the ids and days follow the top-up's id 1 and day 1, and
            // each lunch comes later than the one before.
            for (var i = 2; i <= 12; i++)
                moves.Add(new JsonObject
                {
                    ["Id"] = i, ["Data"] = new DateTime(2026, 9, i, 13, 0, 0), ["Descricao"] = "Almoço " + i, ["Valor"] = -1.5m,
                    ["Linhas"] = new JsonArray(new JsonObject { ["Produto"] = "Prato do dia", ["Quant"] = 1, ["Valor"] = 1.2m }, new JsonObject { ["Produto"] = "Sopa", ["Quant"] = 1, ["Valor"] = 0.3m })
                });
            phone.Seed["users"][0]["Movimentos"] = moves;
            phone.Start();
            // With no arguments the account added is the one for the seed's first user, the record
            // the other tests read back as users[0].
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheBalanceAndTheMovementsComeAPageAtATime()
        {
            using var phone = StudentWithMovements();
            var screen = phone.Run("tap Saldo e movimentos");
            // The heading shows the final balance. Movements come newest first, each with its own
            // running balance, so the last lunch already shows 3.5.
            Assert.StartsWith("== Saldo 3.50 €", screen);
            Assert.Contains("Almoço 12\n12-09-2026 13:00\n-1.50€\nSaldo: 3.5€", screen);
            Assert.Contains("Almoço 3", screen);
            // The first page reaches down to lunch 3 but stops before lunch 2. The earliest lunch
            // and the top-up appear only after a scroll, with the top-up's running balance at 20.
            Assert.DoesNotContain("Almoço 2\n", screen);

            screen = phone.Run("scroll");
            Assert.Contains("Almoço 2\n", screen);
            Assert.Contains("Carregamento\n01-09-2026 08:00\n20.00€\nSaldo: 20€", screen);
        }

        [Fact]
        public void AMovementOpensItsLinesAndTotal()
        {
            using var phone = StudentWithMovements();
            var screen = phone.Run("tap Saldo e movimentos", "tap Almoço 12");
            Assert.Contains("1\nPrato do dia\n1.20€\n1\nSopa\n0.30€\nTotal: \n-1.50€\nSaldo: \n3.50€", screen);
        }

        [Fact]
        public void ResumingTheAppReloadsTheBalance()
        {
            using var phone = StudentWithMovements();
            phone.Run("tap Saldo e movimentos");
            // The top-up of 10 is added to the live store after the screen is shown, so only a
            // reload can show 3.50 + 10 = 13.50.
            phone.Store.List("users")[0]["Movimentos"].AsArray().Add(new JsonObject { ["Id"] = 13, ["Data"] = new DateTime(2026, 9, 20), ["Descricao"] = "Carregamento", ["Valor"] = 10m });

            Assert.StartsWith("== Saldo 13.50 €", phone.Run("resume"));
        }

        [Fact]
        public void AnEmptyHistoryShowsNoMovementAndANilBalance()
        {
            using var phone = new Phone();
            phone.Start();
            phone.AddAccount();
            var screen = phone.Run("tap Saldo e movimentos");
            // With no movements the screen holds just the heading at 0.00, the account line and an
            // icon, and no list rows at all.
            Assert.Equal("== Saldo 0.00 €\nAna Silva  10A\n[icon f410]\n", screen);
        }

        [Fact]
        public void ATeacherSeesTheGateEntriesAndExits()
        {
            using var phone = new Phone();
            // Adds a second user with a teacher profile and two gate records. AddAccount below
            // signs in with this user's email and password.
            phone.Seed["users"].AsArray().Add(new JsonObject
            {
                ["Password"] = "prof",
                ["Utilizador"] = new JsonObject
                {
                    ["IDAlunoSige"] = 303, ["Processo"] = 9903, ["Nome"] = "Marta Reis", ["Email"] = "marta@example.org",
                    ["Perfis"] = new JsonArray(new JsonObject { ["PerfilID"] = 2, ["Cargo"] = "Docente" })
                },
                ["Acessos"] = new JsonArray(
                    new JsonObject { ["Data"] = new DateTime(2026, 9, 1, 8, 5, 0), ["Sentido"] = "Entrada", ["Local"] = "Portão principal", ["Autorizado"] = true, ["Autorizacao"] = "Autorizado" },
                    new JsonObject { ["Data"] = new DateTime(2026, 9, 1, 17, 30, 0), ["Sentido"] = "Saida", ["Local"] = "Portão principal", ["Autorizado"] = true, ["Autorizacao"] = "Autorizado" })
            });
            phone.Start();
            phone.AddAccount("marta@example.org", "prof");

            var screen = phone.Run("tap Acessos");
            // The exit at 17:30 is listed above the entry at 08:05, so gate records also come
            // newest first.
            Assert.Contains("Autorizado\n01-09-2026 17:30\nPortão principal\nAutorizado\n01-09-2026 08:05\nPortão principal", screen);
        }
    }
}
