/*
 * Covers a child's daily record in three parts: month charts computed by
 * RegistoDiarioViewModel.GraficosDoMes, the month page with its day list and month navigation, and
 * a single day's details with a poster, an attachment and a reaction. Three records fall in the
 * current month and one in the next, and only the first has a poster. A reaction is sent only once
 * an emoji is picked, and it is stored on that record in the server.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using dalrabex.ViewModels;
using Xunit;

namespace dalrabex.Tests
{
    public class RegistoDiarioTests
    {
        /// <summary>
        /// The first day of the current month. Records are offset from it so they land in this
        /// month and the next.
        /// </summary>
        static readonly DateTime ThisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        /// <summary>
        /// Each day has three descriptors, and the last one is free text marked IsTexto.
        /// </summary>
        static JsonObject Dia(int id, DateTime data, string sono, string refeicao) => new JsonObject
        {
            ["Id"] = id, ["Data"] = data,
            ["Descritores"] = new JsonArray(
                new JsonObject { ["Nome"] = "Sono", ["Avaliacao"] = sono },
                new JsonObject { ["Nome"] = "Refeição", ["Avaliacao"] = refeicao },
                new JsonObject { ["Nome"] = "Observações", ["Avaliacao"] = "Brincou muito no recreio", ["IsTexto"] = true })
        };

        static Phone ChildWithRecords()
        {
            var phone = new Phone();
            phone.Seed["emojis"] = JsonNode.Parse(@"[ { ""Emoji"": ""😀"" }, { ""Emoji"": ""😐"" } ]");
            phone.Seed["users"][0]["RegistoDiario"] = new JsonArray(
                Dia(1, ThisMonth.AddDays(1), "Dormiu bem", "Comeu tudo"),
                Dia(2, ThisMonth.AddDays(2), "Dormiu bem", "Comeu metade"),
                Dia(3, ThisMonth.AddDays(3), "Agitado", "Comeu tudo"),
                Dia(4, ThisMonth.AddMonths(1).AddDays(4), "Dormiu bem", "Comeu tudo"));
            // Only the first day gets a poster, with a link and one attachment.
            phone.Seed["users"][0]["RegistoDiario"][0]["Cartaz"] = new JsonObject
            {
                ["Titulo"] = "Dia da árvore", ["Descricao"] = "Plantámos um carvalho.", ["NomeUrl"] = "Fotografias", ["Url"] = "https://escola.example/arvore",
                ["Anexos"] = new JsonArray(new JsonObject { ["Nome"] = "convite.pdf", ["Url"] = "https://escola.example/convite.pdf" })
            };
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheMonthChartsCountTheDaysOfEachEvaluation()
        {
            var graficos = RegistoDiarioViewModel.GraficosDoMes(new[]
            {
                new Models.RegistoDiario { Descritores = new() { new Models.RegistoDiarioDescritor { Nome = "Sono", Avaliacao = "Bem" }, new Models.RegistoDiarioDescritor { Nome = "Nota", Avaliacao = "texto", IsTexto = true } } },
                new Models.RegistoDiario { Descritores = new() { new Models.RegistoDiarioDescritor { Nome = "Sono", Avaliacao = "Bem" } } },
                new Models.RegistoDiario { Descritores = new() { new Models.RegistoDiarioDescritor { Nome = "Sono", Avaliacao = "Mal" } } },
            }).ToList();
            // The text descriptor gets no chart, which leaves only Sono. Its chart has one entry
            // per evaluation, counted over the days: Bem 2, Mal 1.
            var sono = Assert.Single(graficos);
            Assert.Equal(new float?[] { 2, 1 }, sono.Chart.Entries.Select(e => e.Value));
            Assert.Equal("Bem: 2, Mal: 1", sono.Legenda);
        }

        [Fact]
        public void TheMonthListsItsDaysAndMovesAMonth()
        {
            using var phone = ChildWithRecords();
            var screen = phone.Open("RegistoDiarioPage");
            // Each of this month's three days reads as three aspects evaluated, with the text
            // aspect included in the count.
            Assert.Equal(3, screen.Split('\n').Count(l => l == "3 aspetos avaliados"));
            Assert.Contains("Análise mensal", screen);
            Assert.Contains("Cartaz disponível", screen);
            var vm = (RegistoDiarioViewModel)phone.Host.CurrentPage().BindingContext;
            // The Sono chart in the page's own view model counts all three days of the month.
            Assert.Equal(3f, vm.Graficos.Single(g => g.Label == "Sono").Chart.Entries.Sum(e => e.Value));

            screen = phone.Run("tap icon f054");
            // The next month holds only the fourth record.
            Assert.Equal(1, screen.Split('\n').Count(l => l == "3 aspetos avaliados"));
        }

        [Fact]
        public void ADayOpensAndAReactionSentIsStoredAndShown()
        {
            using var phone = ChildWithRecords();
            phone.Open("RegistoDiarioPage");
            // Days are tapped by their heading: the date as Portuguese weekday, day and month, in
            // upper case.
            var screen = phone.Run("tap " + ThisMonth.AddDays(1).ToString("dddd, dd MMMM", new System.Globalization.CultureInfo("pt-PT")).ToUpper());
            Assert.Contains("Dormiu bem", screen);
            Assert.Contains("Plantámos um carvalho.", screen);
            Assert.Contains("[open] https://escola.example/convite.pdf", phone.Run("tap download.png"));

            phone.Run("tap gray_addcircle.png");
            // Submitting without a reaction is refused.
            Assert.Contains("[alert] Alerta: Escolha uma reação", phone.Run("tap Submeter"));
            screen = phone.Run("answer Fechar", "tap 😀", "type Escreva um comentário. Obrigado!", "tap Submeter");
            // The chosen emoji is stored under the first record's Reacao, and the comment appears
            // on the page.
            Assert.Equal("😀", (string)phone.Store.List("users")[0]["RegistoDiario"][0]["Reacao"]["Emoji"]);
            Assert.Contains("Obrigado!", screen);
        }
    }
}
