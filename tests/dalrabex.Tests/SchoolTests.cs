/*
 * Covers the guardian-side school screens: news, meeting slots with the class director, requests
 * for another time and messages. Guardian seeds all four kinds of data before Start. Each test
 * then reads the screen text, or checks the live Store for the effect of a tap, such as a slot's
 * UtilizadorID being set or cleared.
 */
using System;
using System.Text.Json.Nodes;
using Xunit;

namespace dalrabex.Tests
{
    public class SchoolTests
    {
        static Phone Guardian()
        {
            var phone = new Phone();
            phone.Seed["noticias"] = JsonNode.Parse(@"[ { ""Id"": 1, ""title"": ""Feira do livro"", ""text"": ""De 2 a 6 de novembro, no ginásio."", ""imageuri"": ""https://escola.example/feira.png"" } ]");
            phone.Seed["diretorTurma"] = JsonNode.Parse(@"{ ""DiretorTurma"": ""Prof. João Lima"", ""EmailDT"": ""joao.lima@example.org"", ""HorarioAtendimentoShow"": ""Terças, 10:00-11:00"" }");
            phone.Seed["vagas"] = new JsonArray(
                new JsonObject { ["Id"] = 1, ["Data"] = new DateTime(2026, 11, 3, 10, 0, 0), ["Sala"] = "Sala 4" },
                new JsonObject { ["Id"] = 2, ["Data"] = new DateTime(2026, 11, 10, 10, 0, 0), ["Sala"] = "Sala 4" });
            // Messages sit on the first user's record, so they belong to the account that
            // AddAccount adds with no arguments.
            phone.Seed["users"][0]["Mensagens"] = JsonNode.Parse(@"[
                { ""Id"": 1, ""Data"": ""2026-10-01T09:00:00"", ""Titulo"": ""Reunião de pais"", ""TextoMensagem"": ""Dia 8, às 18:00."" } ]");
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheNewsListAndOpen()
        {
            using var phone = Guardian();
            Assert.Contains("Feira do livro", phone.Open("NoticiasPage"));
            Assert.Contains("De 2 a 6 de novembro, no ginásio.", phone.Run("tap Feira do livro"));
        }

        [Fact]
        public void BookingAFreeSlotShowsItsCodeAndCancellingFreesIt()
        {
            using var phone = Guardian();
            var screen = phone.Open("AtendimentoPage");
            Assert.Contains("Prof. João Lima", screen);

            phone.Run("tap Pedir");
            // The code is built from the slot's Id 2 and the account's user id 101, the same id
            // the next line finds on that slot.
            Assert.Contains("[QR_CODE: ATENDIMENTO-2-101]", phone.Run("tap Submeter"));
            Assert.Equal(101, (int)phone.Store.List("vagas")[1]["UtilizadorID"]);

            // Cancelling from the slot list sets UtilizadorID back to null, which frees the slot
            // again.
            phone.Run("back", "tap Cancelar");
            Assert.Null(phone.Store.List("vagas")[1]["UtilizadorID"]);
        }

        [Fact]
        public void ASlotTakenMeanwhileIsRefused()
        {
            using var phone = Guardian();
            phone.Open("AtendimentoPage");
            phone.Run("tap Pedir");
            // Another user takes the slot between choosing it and submitting. The submit must
            // therefore check the slot again rather than rely on the list it showed.
            phone.Store.List("vagas")[1]["UtilizadorID"] = 202;
            Assert.Contains("[alert] Alerta: Este horário já não está disponível", phone.Run("tap Submeter"));
        }

        [Fact]
        public void AskingAnotherMomentStoresTheRequest()
        {
            using var phone = Guardian();
            phone.Open("AtendimentoPage");
            // The date is typed day-month-year and the hour as HH:mm. The note field is found by
            // its full label.
            phone.Run("tap Pedir para outro momento", "type Data 17-11-2026", "type Hora 17:30", "type Texto a enviar ao diretor de turma (opcional) Ao fim da tarde", "tap Submeter");
            var pedido = Assert.Single(phone.Store.List("pedidosAtendimento"));
            Assert.Equal("Ao fim da tarde", (string)pedido["Observacao"]);
            // The request's Data reads back as a DateTimeOffset, and its DateTime part is the
            // wall-clock time that was typed in.
            Assert.Equal(new DateTime(2026, 11, 17, 17, 30, 0), ((DateTimeOffset)pedido["Data"]).DateTime);
        }

        [Fact]
        public void AMessageOpensAndIsRead()
        {
            using var phone = Guardian();
            Assert.Contains("Reunião de pais", phone.Open("MessagesPage"));
            Assert.Contains("Dia 8, às 18:00.", phone.Run("tap Reunião de pais"));
            // Opening a message sets its Lida flag on the stored record, not just on the screen.
            Assert.True((bool)phone.Store.List("users")[0]["Mensagens"][0]["Lida"]);
        }
    }
}
