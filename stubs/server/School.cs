// The server stand-in's school side: news, the class director's meeting slots, the messages to guardians.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class School
    {
        // A slot as one student sees it: free, or booked by that student with its code.
        static JsonObject Slot(JsonNode slot, int student)
        {
            var copy = slot.DeepClone().AsObject();
            copy["Estado"] = (int?)slot["UtilizadorID"] == student ? "Marcado" : "Livre";
            copy.Remove("UtilizadorID");
            if ((string)copy["Estado"] == "Livre")
                copy.Remove("QRCODE");
            return copy;
        }

        public static void MapSchool(this WebApplication app, Store data)
        {
            app.MapGet("/magic/Noticias/GetNoticias", () =>
            {
                lock (data)
                    return Results.Json(data.List("noticias").DeepClone());
            });

            app.MapGet("/magic/Escola/GetContactos", () =>
            {
                lock (data)
                    return Results.Json(data.Seed("contactos")?.DeepClone() ?? new JsonObject());
            });

            // The class director and the slots that are free or the student's.
            app.MapGet("/magic/Atendimento/GetAtendimento", (int utilizadorID) =>
            {
                lock (data)
                    return Results.Json(new JsonObject
                    {
                        ["InfoBase"] = data.Seed("diretorTurma")?.DeepClone(),
                        ["Atendimentos"] = new JsonArray(data.List("vagas").Where(v => v["UtilizadorID"] == null || (int)v["UtilizadorID"] == utilizadorID)
                            .Select(v => (JsonNode)Slot(v, utilizadorID)).ToArray())
                    });
            });

            // A free slot becomes the student's, with a code to show at the school.
            app.MapPost("/magic/Atendimento/Marcar", async (HttpRequest request) =>
            {
                var body = await request.Body();
                lock (data)
                {
                    var vaga = data.List("vagas").FirstOrDefault(v => (int)v["Id"] == (int)body["AtendimentoID"]);
                    if (vaga == null || vaga["UtilizadorID"] != null)
                        return Server.Fail("Este horário já não está disponível");
                    vaga["UtilizadorID"] = body["UtilizadorID"]?.DeepClone();
                    vaga["Observacao"] = body["Observacao"]?.DeepClone();
                    vaga["QRCODE"] = $"ATENDIMENTO-{vaga["Id"]}-{body["UtilizadorID"]}";
                    return Server.Ok(Slot(vaga, (int)body["UtilizadorID"]));
                }
            });

            app.MapPost("/magic/Atendimento/Cancelar", async (HttpRequest request) =>
            {
                var body = await request.Body();
                lock (data)
                {
                    var vaga = data.List("vagas").FirstOrDefault(v => (int)v["Id"] == (int)body["AtendimentoID"] && (int?)v["UtilizadorID"] == (int)body["UtilizadorID"]);
                    if (vaga == null)
                        return Server.Fail("Atendimento não encontrado");
                    vaga.AsObject().Remove("UtilizadorID");
                    vaga.AsObject().Remove("Observacao");
                    vaga.AsObject().Remove("QRCODE");
                    return Server.Ok(null);
                }
            });

            app.MapPost("/magic/Atendimento/PedirOutroMomento", async (HttpRequest request) =>
            {
                var body = await request.Body();
                lock (data)
                    data.List("pedidosAtendimento").Add(body.DeepClone());
                return Server.Ok(null);
            });

            app.MapGet("/magic/Mensagens/GetMensagens", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Results.Json(user?["Mensagens"]?.DeepClone() ?? new JsonArray());
            });

            app.MapPost("/magic/Mensagens/MarcarLida", (int utilizadorID, int mensagemID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                {
                    var mensagem = user?["Mensagens"]?.AsArray().FirstOrDefault(m => (int)m["Id"] == mensagemID);
                    if (mensagem == null)
                        return Server.Fail("Mensagem não encontrada");
                    mensagem["Lida"] = true;
                    return Server.Ok(null);
                }
            });
        }
    }
}
