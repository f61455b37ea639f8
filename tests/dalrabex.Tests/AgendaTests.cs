/*
 * Check the student's summaries, timetable and agenda screens against lessons and tasks written
 * into the seed's first user. Each test gets its phone from StudentWithLessons, which adds the
 * data, starts the phone, logs in with AddAccount and returns it ready. The test then opens a
 * page, drives it with commands and checks the screen text, and one test also reads the server's
 * data back. Timetable dates are computed from the current week, so the checks hold whatever day
 * they run.
 */
using System;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class AgendaTests
    {
        /// <summary>
        /// Monday of the current week. DayOfWeek counts Sunday as 0, so adding 6 and taking the
        /// remainder of 7 gives the days since Monday. Wednesday (3) gives 9 % 7 = 2, so two days
        /// back; Sunday (0) gives 6, so six days back.
        /// </summary>
        static readonly DateTime Monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

        static Phone StudentWithLessons()
        {
            var phone = new Phone();
            var user = phone.Seed["users"][0];
            user["Sumarios"] = JsonNode.Parse(@"[ { ""Discipline"": ""Matemática"", ""Data"": ""14-09-2026"", ""Hora"": ""08:30"", ""Text"": ""Equações do 2.º grau"" },
                { ""Discipline"": ""Física"", ""Data"": ""02-10-2026"", ""Hora"": ""10:15"", ""Text"": ""Movimento"" } ]");
            // One lesson this Monday, 08:30 to 10:00, and one eight days on, which is next week's
            // Tuesday, 10:00 to 11:30. Each week's screen should show exactly one of them.
            user["Horario"] = new JsonArray(
                new JsonObject { ["Inicio"] = Monday.AddHours(8.5), ["Fim"] = Monday.AddHours(10), ["Disciplina"] = "Matemática", ["Sala"] = "B12" },
                new JsonObject { ["Inicio"] = Monday.AddDays(8).AddHours(10), ["Fim"] = Monday.AddDays(8).AddHours(11.5), ["Disciplina"] = "Inglês", ["Sala"] = "A3" });
            // A test (Id 1) and a homework task (Id 2). The task's DataConhecimento, 21-10, is
            // later than its Dia, 14-10, and the task has one attachment.
            user["Agenda"] = JsonNode.Parse(@"[
                { ""Id"": 1, ""Tipo"": ""Teste"", ""Dia"": ""2026-10-20T00:00:00"", ""Descricao"": ""Teste de Física"" },
                { ""Id"": 2, ""Tipo"": ""Trabalho de casa"", ""Dia"": ""2026-10-14T00:00:00"", ""DataConhecimento"": ""21-10-2026"", ""Descricao"": ""Exercícios da página 40"",
                  ""Anexos"": [ { ""Nome"": ""ficha.pdf"", ""Url"": ""https://escola.example/ficha.pdf"" } ] } ]");
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheSummariesListNewestFirst()
        {
            using var phone = StudentWithLessons();
            // Física (02-10) comes before Matemática (14-09) even though the seed lists Matemática
            // first. The discipline shows in capitals.
            Assert.Contains("FÍSICA\n02-10-2026\n10:15\nMovimento\nMATEMÁTICA\n14-09-2026\n08:30\nEquações do 2.º grau", phone.Open("SumariosPage"));
        }

        [Fact]
        public void TheTimetableShowsThisWeekAndTheNext()
        {
            using var phone = StudentWithLessons();
            var screen = phone.Open("ConsultarHorarioPage");
            // The header spans Monday to Friday, Monday plus four days.
            Assert.Contains($"{Monday:dd-MM-yyyy} A {Monday.AddDays(4):dd-MM-yyyy}", screen);
            Assert.Contains("08:30-10:00 Matemática B12", screen);
            Assert.DoesNotContain("Inglês", screen);

            // The arrow moves to the next week, where only the Tuesday English lesson falls.
            screen = phone.Run("tap ArrowRight.png");
            Assert.Contains("10:00-11:30 Inglês A3", screen);
            Assert.DoesNotContain("Matemática", screen);
        }

        [Fact]
        public void ATaskOpensWithItsAttachmentsAndIsAcknowledged()
        {
            using var phone = StudentWithLessons();
            Assert.Contains("Teste de Física", phone.Open("AgendaPage"));
            phone.Run("back");
            var screen = phone.Open("TarefasPage");
            // The tasks page leaves out the Teste entry that the agenda page showed.
            Assert.DoesNotContain("Teste de Física", screen);

            screen = phone.Run("tap Exercícios da página 40");
            // The due date shown is DataConhecimento, not Dia.
            Assert.Contains("Entregar até: 21-10-2026", screen);
            Assert.Contains("[open] https://escola.example/ficha.pdf", phone.Run("tap ficha.pdf"));

            // After acknowledging, the button is gone. Agenda[1] in the server's data (the Id 2
            // task) is then marked JaTomouConhecimento.
            Assert.DoesNotContain("[Tomei conhecimento]", phone.Run("tap Tomei conhecimento"));
            Assert.Equal(true, (bool)phone.Store.List("users")[0]["Agenda"][1]["JaTomouConhecimento"]);
        }
    }
}
