/*
 * Drives the meal booking and purchase pages against meals placed relative to next Monday, so the
 * weeks shown stay the same on any day the tests run. The balance comes from a single 10.00
 * movement, and meal 3, two weeks back, starts out booked. Bookings and purchases are checked both
 * on screen and in the server's stored users and orders.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class RefeicoesTests
    {
        /// <summary>
        /// Days since Monday are (DayOfWeek + 6) % 7, with Sunday as 0. On a Wednesday that gives
        /// 2, so 7 − 2 = 5 days ahead lands on next Monday. On a Monday it gives 7, so the date is
        /// never today.
        /// </summary>
        static readonly DateTime NextMonday = DateTime.Today.AddDays(7 - (((int)DateTime.Today.DayOfWeek + 6) % 7));

        /// <summary>
        /// Each meal is lunch at noon in one canteen at 2.50, with the product id equal to the meal
        /// id.
        /// </summary>
        static JsonObject Meal(int id, DateTime dia, string prato) => new JsonObject
        {
            ["Id"] = id, ["Data"] = dia.AddHours(12), ["Preco"] = 2.5m,
            ["Periodo"] = new JsonObject { ["Id"] = 1, ["Name"] = "Almoço" },
            ["Produto"] = new JsonObject { ["Id"] = id, ["Name"] = prato },
            ["Refeitorio"] = new JsonObject { ["Id"] = 1, ["Name"] = "Cantina central" }
        };

        static Phone StudentWithMeals()
        {
            var phone = new Phone();
            phone.Seed["refeicoes"] = new JsonArray(
                Meal(1, NextMonday, "Peixe grelhado"), Meal(2, NextMonday.AddDays(1), "Massa à bolonhesa"), Meal(3, NextMonday.AddDays(-14), "Frango assado"),
                Meal(4, NextMonday.AddDays(7), "Sopa"));
            phone.Seed["users"][0]["Movimentos"] = new JsonArray(new JsonObject { ["Id"] = 1, ["Data"] = DateTime.Today.AddDays(-20), ["Descricao"] = "Carregamento", ["Valor"] = 10m });
            // Marcacoes holds meal id 3, the expired meal, so that meal starts out booked.
            phone.Seed["users"][0]["Marcacoes"] = new JsonArray(3);
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void BookingAndUnbookingADayMoveItsStateAndTheBalance()
        {
            using var phone = StudentWithMeals();
            phone.Open("RefeicoesPage");
            var screen = phone.Run("tap ArrowRight.png");
            // ArrowRight moves to next week, where meal 1 is, and the balance is the single 10.00
            // movement.
            Assert.StartsWith("== Refeições (saldo 10.00 €)", screen);
            Assert.Contains("Peixe grelhado", screen);

            screen = phone.Run("tap Peixe grelhado");
            // Booking deducts the 2.50 price; tapping the meal again unbooks it and restores
            // 10.00.
            Assert.StartsWith("== Refeições (saldo 7.50 €)", screen);
            Assert.Contains("Marcada", screen);
            Assert.StartsWith("== Refeições (saldo 10.00 €)", phone.Run("tap Peixe grelhado"));
        }

        [Fact]
        public void AnExpiredDayCannotBeChanged()
        {
            using var phone = StudentWithMeals();
            phone.Open("RefeicoesPage");
            var screen = phone.Run("tap Arrowleft.png", "tap Frango assado");
            Assert.Contains("Expirado", screen);
            // Tapping the expired day changes nothing: the booking list still holds only 3 and no
            // movement is added.
            Assert.Equal(3, (int)Assert.Single(phone.Store.List("users")[0]["Marcacoes"].AsArray()));
            Assert.Single(phone.Store.List("users")[0]["Movimentos"].AsArray());
        }

        [Fact]
        public void BuyingMealsOfTwoWeeksPaysTheirTotalByMbWay()
        {
            using var phone = StudentWithMeals();
            phone.Open("RefeicoesCompraDinheiroPage");
            var screen = phone.Run("tap icon f054", "tap icon f055", "tap icon f054", "tap icon f055");
            // Two meals picked across two weeks at 2.50 each make 5.00.
            Assert.Contains("Finalizar 5.00 €", screen);

            Assert.Contains("[alert] Alerta: Introduza o número de telemóvel", phone.Run("tap Finalizar 5.00 €", "tap Confirmar"));
            // The number is typed with spaces, and the stored order holds it without them.
            screen = phone.Run("answer Fechar", "type Introduza o número de telemóvel 912 345 678", "tap Confirmar");
            Assert.Contains("Entidade:\n21312", screen);
            Assert.Contains("Referência:\n900000001", screen);
            Assert.Contains("Montante:\n5.00", screen);

            var encomenda = Assert.Single(phone.Store.List("encomendas"));
            Assert.Equal("912345678", (string)encomenda["Telefone"]);
        }
    }
}
