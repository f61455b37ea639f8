/*
 * Checks absence totals both by calling FaltasViewModel.Totais directly and through the absences
 * page, then tests the justification flow and the behaviour list. The seeded user has three
 * Matemática absences (two FI, one FM) and one FJ absence in Português. Justifying stores a reason
 * and an attached file in the server's justificacoes list, and the ticked absences then count in
 * the second column of the totals.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using dalrabex.Models.Server;
using dalrabex.ViewModels;
using Xunit;

namespace dalrabex.Tests
{
    public class FaltasTests
    {
        static Phone StudentWithAbsences()
        {
            var phone = new Phone();
            phone.Seed["users"][0]["Faltas"] = JsonNode.Parse(@"[
                { ""Id"": 1, ""Disciplina"": ""Matemática"", ""Tipo"": ""FI"", ""Data"": ""2026-09-14T00:00:00"", ""Hora"": ""08:30"" },
                { ""Id"": 2, ""Disciplina"": ""Matemática"", ""Tipo"": ""FI"", ""Data"": ""2026-09-15T00:00:00"", ""Hora"": ""10:15"" },
                { ""Id"": 3, ""Disciplina"": ""Matemática"", ""Tipo"": ""FM"", ""Data"": ""2026-09-16T00:00:00"", ""Hora"": ""08:30"" },
                { ""Id"": 4, ""Disciplina"": ""Português"", ""Tipo"": ""FJ"", ""Data"": ""2026-09-14T00:00:00"", ""Hora"": ""11:45"" } ]");
            phone.Seed["users"][0]["Comportamentos"] = JsonNode.Parse(@"[
                { ""Date"": ""2026-09-18T10:00:00"", ""GrauText"": ""Muito bom"", ""Descricao"": ""Ajudou um colega"" } ]");
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheTotalsCountEachSubjectsAbsencesByType()
        {
            // The types FD, FP and TPC each count in their own total, so Física's two FD and one
            // FP give (2, 1, 0).
            var totais = FaltasViewModel.Totais(new[]
            {
                new FaltaServer { Disciplina = "Inglês", Tipo = "TPC" }, new FaltaServer { Disciplina = "Física", Tipo = "FD" },
                new FaltaServer { Disciplina = "Física", Tipo = "FP" }, new FaltaServer { Disciplina = "Física", Tipo = "FD" },
            }).ToList();
            // Subjects are ordered by name, so Física comes before Inglês.
            Assert.Equal(new[] { "Física", "Inglês" }, totais.Select(t => t.NomeDisciplina));
            Assert.Equal((2, 1, 0), (totais[0].TotalFD, totais[0].TotalFP, totais[0].TotalFTPC));
            Assert.Equal(1, totais[1].TotalFTPC);
        }

        [Fact]
        public void TheAbsencesShowTheirTotalsAndTheListBySubject()
        {
            using var phone = StudentWithAbsences();
            var screen = phone.Open("FaltasPage");
            // Each row lists a subject followed by six counts. Matemática's two FI fill the first
            // count and its FM the fifth; Português's FJ fills the second.
            Assert.Contains("Matemática\n2\n0\n0\n0\n1\n0\nPortuguês\n0\n1\n0\n0\n0\n0\n", screen);
            Assert.Contains("[Justificar Faltas]", screen);

            screen = phone.Run("tap Por disciplina");
            // In the by-subject view, headings are capitalised and each subject's absences run
            // newest first: the FM of the 16th comes before the FI of the 15th and the 14th.
            Assert.Contains("MATEMÁTICA\nMatemática\nFM\nMatemática\nFI\nMatemática\nFI\nPORTUGUÊS\nPortuguês\nFJ", screen);
        }

        [Fact]
        public void JustifyingTickedAbsencesWithAReasonAndAFileMakesThemJustified()
        {
            using var phone = StudentWithAbsences();
            phone.Open("FaltasPage");
            var screen = phone.Run("tap Justificar Faltas");
            Assert.StartsWith("== Justificar faltas", screen);

            // Sending needs at least one ticked absence, and then a reason.
            Assert.Contains("[alert] Alerta: Selecione as faltas que deseja justificar", phone.Run("tap Enviar"));
            // Absences are ticked by the time shown on their row.
            phone.Run("answer Fechar", "tap check 08:30", "tap check 10:15");
            Assert.Contains("[alert] Alerta: Indique o motivo", phone.Run("tap Enviar"));

            var file = Path.GetTempFileName();
            File.WriteAllText(file, "atestado");
            // The attachment is chosen through the file picker, using a temporary file that holds
            // known text.
            screen = phone.Run("answer Fechar", "type Motivo Doença", "tap anexo.png", "pick " + file, "tap Enviar");
            // After confirming, both ticked absences count in the second column of the Matemática
            // row, while the FM count stays at 1.
            Assert.Contains("Matemática\n0\n2\n0\n0\n1\n0\n", phone.Run("answer OK"));
            var justificacao = Assert.Single(phone.Store.List("justificacoes"));
            Assert.Equal("Doença", (string)justificacao["Motivo"]);
            Assert.Equal("YXRlc3RhZG8=", (string)justificacao["Ficheiro"]);
        }

        [Fact]
        public void TheBehaviourRecordsList()
        {
            using var phone = StudentWithAbsences();
            // Behaviour entries appear on the page by their description.
            Assert.Contains("Ajudou um colega", phone.Open("ComportamentoPage"));
        }
    }
}
