/*
 * Drives the top-up pages through each payment method, with fees seeded per method. It checks the
 * amounts shown, the references issued, and the balance after Phone.Pay reports a payment.
 * References are numbered in the order they are created, so 900000001 is the first one a test asks
 * for and 900000002 the second. An alert must be answered with Fechar before the next input
 * reaches the page.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class CarregamentosTests
    {
        static Phone StudentToTopUp()
        {
            var phone = new Phone();
            // Fees per method: a Multibanco reference costs 0.25 fixed plus 1%, MB WAY costs 0.7%,
            // and Payshop costs 0.50 fixed.
            phone.Seed["taxas"] = JsonNode.Parse(@"{ ""ReferenciaMB"": { ""Fixa"": 0.25, ""Percentagem"": 1 }, ""MBWay"": { ""Percentagem"": 0.7 }, ""PayShop"": { ""Fixa"": 0.5 } }");
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void AReferenceForTheAmountTypedCreditsTheBalanceOncePaid()
        {
            using var phone = StudentToTopUp();
            var screen = phone.Open("CarregamentosPage");
            Assert.Contains("Referência Multibanco anual", screen);

            phone.Run("tap Referência Multibanco");
            Assert.Contains("[alert] Alerta: Introduza o montante a carregar", phone.Run("tap Calcular"));
            screen = phone.Run("answer Fechar", "type entry 20", "tap Calcular");
            // The fee for 20 is 0.25 + 1% of 20 = 0.45, so the total to pay is 20.45.
            Assert.Contains("0.45 €", screen);
            Assert.Contains("20.45 €", screen);

            screen = phone.Run("tap Continuar");
            Assert.Contains("21312", screen);
            Assert.Contains("900000001", screen);
            // The reference is for the 20.00 typed, not for the total including the fee.
            Assert.Contains("20.00 €", screen);

            phone.Pay("900000001");
            // Three backs return to the home tiles, where the balance page shows exactly the 20.00
            // the payment credited.
            Assert.StartsWith("== Saldo 20.00 €", phone.Run("back", "back", "back", "tap Saldo e movimentos"));
        }

        [Fact]
        public void AnMbWayRequestGoesToThePhoneTyped()
        {
            using var phone = StudentToTopUp();
            phone.Open("CarregamentosPage");
            phone.Run("tap MB WAY", "type entry 10");
            Assert.Contains("[alert] Alerta: Introduza o número de telemóvel", phone.Run("tap Continuar"));
            phone.Run("answer Fechar", "type telefone 912345678", "tap Continuar");
            var pedido = phone.Store.List("encomendas").Single();
            // The MB WAY request is stored as an order holding its mode, the phone number typed
            // and the amount 10.
            Assert.Equal(("MBWay", "912345678", 10m), ((string)pedido["Modo"], (string)pedido["Telefone"], (decimal)pedido["Montante"]));
        }

        [Fact]
        public void PayshopAndTheAnnualReferenceTakeAnyAmount()
        {
            using var phone = StudentToTopUp();
            phone.Open("CarregamentosPage");
            var screen = phone.Run("tap Payshop");
            // Payshop charges only its fixed 0.50 fee.
            Assert.Contains("0.50 €", screen);
            Assert.Contains("[open] https://www.payshop.pt/fepsapl/app/open/showSearchAgent.jspx", phone.Run("tap https://www.payshop.pt/fepsapl/app/open/showSearchAgent.jspx"));
            // Payshop's reference is the first one issued and accepts any amount, so the payment
            // states 7.5.
            phone.Pay("900000001", 7.5m);

            phone.Run("back");
            Assert.Contains("900000002", phone.Run("tap Referência Multibanco anual"));
            phone.Pay("900000002", 5m);
            // The annual reference accepts repeated payments and each one is credited: 7.50 + 5 +
            // 5 = 17.50.
            phone.Pay("900000002", 5m);
            Assert.StartsWith("== Saldo 17.50 €", phone.Run("back", "back", "tap Saldo e movimentos"));
        }

        [Fact]
        public void RegisteringStoresTheBillingDataOnceTheTermsAreAccepted()
        {
            using var phone = StudentToTopUp();
            Assert.Contains("Indique os dados de faturação dos carregamentos.", phone.Open("CarregamentosWizardHost"));
            Assert.Contains("[alert] Alerta: Preencha todos os campos", phone.Run("tap Seguinte"));
            phone.Run("answer Fechar", "type Nome Ana Silva", "type Nif 123456789", "type Morada Rua A", "type CodPostal 1000-100",
                "type Localidade Lisboa", "type Email ana@example.org", "type Telemovel 912345678", "tap Seguinte");
            // With all fields filled the first step passes, but registering still needs the terms
            // box ticked.
            Assert.Contains("[alert] Alerta: Aceite as condições do serviço", phone.Run("tap Registar"));
            var screen = phone.Run("answer Fechar", "tap check Li e aceito as condições do serviço.", "tap Registar");
            // The NIF is stored in the user's RegistoCarregamentos only after the terms are
            // accepted, and the page then moves on to the top-up options.
            Assert.Equal("123456789", (string)phone.Store.List("users")[0]["RegistoCarregamentos"]["Nif"]);
            Assert.Contains("Referência Multibanco anual", screen);
        }

        [Fact]
        public void TheOneFormTopUpReachesItsConfirmation()
        {
            using var phone = StudentToTopUp();
            phone.Open("CarregamentosPaymentPage");
            Assert.Contains("[alert] Alerta: Introduza o montante a carregar", phone.Run("tap Confirmar"));
            var screen = phone.Run("answer Fechar", "type txtMontante 15", "type Introduza o número de telemóvel 912345678", "tap Confirmar");
            // The single form issues the first reference for the 15 typed.
            Assert.Contains("Referência:\n900000001", screen);
            Assert.Contains("Montante:\n15.00", screen);
        }
    }
}
