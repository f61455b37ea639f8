/*
 * Seeds the first user's evaluations and assessment instruments, starts the app with that account,
 * and checks what the evaluation pages show from that data. Each test calls StudentWithGrades
 * first, because Phone writes Seed to the server only when Start runs. The one test that changes
 * data after Start edits the live Store instead. Tests read the screen text that Open and Run
 * return, whose lines follow the page's visible order.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class AvaliacoesTests
    {
        static Phone StudentWithGrades()
        {
            var phone = new Phone();
            // Three terms and five evaluation rows: Matemática in two terms, Educação Física with
            // no grade, and Programação as a module in two terms. Only the first Matemática row
            // has parameters and a synthesis, which the detail test depends on. The third global
            // appreciation is left blank.
            phone.Seed["users"][0]["Avaliacoes"] = JsonNode.Parse(@"{
                ""Periodos"": [ { ""Periodo"": 1, ""Descricao"": ""1º Período"" }, { ""Periodo"": 2, ""Descricao"": ""2º Período"" }, { ""Periodo"": 3, ""Descricao"": ""3º Período"" } ],
                ""Evaluations"": [
                  { ""Disciplina"": ""Matemática"", ""Periodo"": 1, ""Nota"": ""14"", ""Parametros"": [ { ""Descricao"": ""Testes"", ""Nota"": ""15"" } ], ""Sintese"": ""Trabalha bem"" },
                  { ""Disciplina"": ""Matemática"", ""Periodo"": 2, ""Nota"": ""16"" },
                  { ""Disciplina"": ""Educação Física"", ""Periodo"": 1 },
                  { ""Disciplina"": ""Programação"", ""IsModulo"": true, ""Periodo"": 1, ""Nota"": ""12"" },
                  { ""Disciplina"": ""Programação"", ""IsModulo"": true, ""Periodo"": 2, ""Nota"": ""13"" } ],
                ""AvaliacoesGlobais"": [
                  { ""Periodo"": 1, ""PeriodoDescricao"": ""1º Período"", ""Apreciacao"": ""Aluna empenhada"", ""Medidas"": """" },
                  { ""Periodo"": 2, ""PeriodoDescricao"": ""2º Período"", ""Apreciacao"": ""Melhorou"", ""Medidas"": ""Apoio a Matemática"" },
                  { ""Periodo"": 3, ""PeriodoDescricao"": ""3º Período"", ""Apreciacao"": """", ""Medidas"": """" } ] }");
            phone.Seed["users"][0]["Instrumentos"] = JsonNode.Parse(@"[
                { ""Disciplina"": ""Matemática"", ""Descricao"": ""Teste 1"", ""Data"": ""2026-10-10T00:00:00"", ""NotaDescricao"": ""Bom"" },
                { ""Disciplina"": ""Português"", ""Descricao"": ""Ficha de leitura"", ""Data"": ""2026-10-12T00:00:00"", ""NotaDescricao"": ""Suficiente"" } ]");
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheGradesHaveARowPerSubjectAndOnePerModule()
        {
            using var phone = StudentWithGrades();
            var screen = phone.Open("AvaliacoesPage");
            // Matemática's two terms collapse into one row showing 14 and 16. Educação Física gets
            // a row without grades. Each Programação module stays its own row with its single
            // grade.
            Assert.Contains("Matemática\n14\n16\nEducação Física\nProgramação\n12\nProgramação\n13\n", screen);
        }

        [Fact]
        public void ASubjectWithDetailsOpensThemAndOneWithNothingDoesNothing()
        {
            using var phone = StudentWithGrades();
            phone.Open("AvaliacoesPage");
            // Educação Física has no grade, parameters or synthesis, so tapping it leaves the list
            // page on screen.
            Assert.StartsWith("== Avaliações", phone.Run("tap Educação Física"));

            var screen = phone.Run("tap Matemática");
            // Details are grouped by term, with headings in capitals. Term 1 lists the parameter,
            // the grade and the synthesis; term 2 shows only the grade, because its row has
            // nothing else.
            Assert.Contains("Matemática\n1º PERÍODO\nTestes\n15\nNota\n14\nSíntese descritiva\nTrabalha bem\n2º PERÍODO\nNota\n16\n", screen);
        }

        [Fact]
        public void ASemesterYearsDetailsAreHeadedBySemester()
        {
            using var phone = StudentWithGrades();
            // Removing the third term from the live store leaves two, and the details then head
            // each term as a semester. This must happen before Open so the page loads the edited
            // data.
            phone.Store.List("users")[0]["Avaliacoes"]["Periodos"].AsArray().RemoveAt(2);
            phone.Open("AvaliacoesPage");
            Assert.Contains("Matemática\n1º SEMESTRE\nTestes\n15\n", phone.Run("tap Matemática"));
        }

        [Fact]
        public void TheGlobalAppreciationIsGroupedByTerm()
        {
            using var phone = StudentWithGrades();
            phone.Open("AvaliacoesPage");
            var screen = phone.Run("tap Apreciação global");
            // Terms run newest first, and term 3 is not shown because its appreciation and
            // measures are empty.
            Assert.Contains("2º PERÍODO\nApreciação global:\nMelhorou\nMedidas de apoio:\nApoio a Matemática\n1º PERÍODO\nApreciação global:\nAluna empenhada\n", screen);
            Assert.DoesNotContain("3º PERÍODO", screen);
        }

        [Fact]
        public void TheInstrumentsListBySubjectAndFilter()
        {
            using var phone = StudentWithGrades();
            var screen = phone.Open("InstrumentosDeAvaliacaoPage");
            Assert.Contains("Teste 1", screen);
            Assert.Contains("Ficha de leitura", screen);

            // Tapping a subject filters the instruments to that subject, which hides the
            // Matemática test.
            screen = phone.Run("tap Português");
            Assert.DoesNotContain("Teste 1", screen);
            Assert.Contains("Ficha de leitura", screen);
        }
    }
}
