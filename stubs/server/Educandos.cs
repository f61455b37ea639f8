// The server stand-in's school records of a student: absences and their justification, behaviour.
using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Educandos
    {

        static IResult List(Store data, int id, string list)
        {
            var user = Accounts.Student(data, id);
            if (user == null)
                return Results.NotFound();
            lock (data)
                return Results.Json(user[list]?.DeepClone() ?? new JsonArray());
        }

        public static void MapEducandos(this WebApplication app, Store data)
        {
            app.MapGet("/magic/Faltas/GetFaltas", (int utilizadorID) => List(data, utilizadorID, "Faltas"));

            // The ticked absences become justified (FJ); the reason and the attachment are kept with them.
            app.MapPost("/magic/Faltas/Justificar", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var user = Accounts.Student(data, (int)body["UtilizadorID"]);
                if (user == null)
                    return Server.Fail("Aluno não encontrado");
                lock (data)
                {
                    var ids = body["Faltas"].AsArray().Select(i => (int)i).ToList();
                    var faltas = (user["Faltas"]?.AsArray() ?? new JsonArray()).Where(f => ids.Contains((int)f["Id"])).ToList();
                    if (faltas.Count != ids.Count || faltas.Any(f => Store.Text(f["Tipo"]) != "FI"))
                        return Server.Fail("Só faltas injustificadas podem ser justificadas");
                    foreach (var falta in faltas)
                        falta["Tipo"] = "FJ";
                    data.List("justificacoes").Add(new JsonObject
                    {
                        ["UtilizadorID"] = body["UtilizadorID"]?.DeepClone(), ["Faltas"] = body["Faltas"]?.DeepClone(), ["Motivo"] = body["Motivo"]?.DeepClone(),
                        ["NomeFicheiro"] = body["NomeFicheiro"]?.DeepClone(), ["Ficheiro"] = body["Ficheiro"]?.DeepClone()
                    });
                }
                return Server.Ok(null);
            });

            app.MapGet("/magic/Comportamentos/GetComportamentos", (int utilizadorID) => List(data, utilizadorID, "Comportamentos"));

            // The grades of each subject and term, and the global appreciation, of the year or of the interim assessments.
            app.MapGet("/magic/Avaliacoes/AvaliacaoGlobal", (int utilizadorID, bool intercalares) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                {
                    var avaliacoes = user[intercalares ? "AvaliacoesIntercalares" : "Avaliacoes"];
                    return Results.Json(new JsonObject
                    {
                        ["Evaluations"] = avaliacoes?["Evaluations"]?.DeepClone() ?? new JsonArray(),
                        ["AvaliacoesGlobais"] = avaliacoes?["AvaliacoesGlobais"]?.DeepClone() ?? new JsonArray()
                    });
                }
            });

            // The terms the grades are given in.
            app.MapGet("/magic/Avaliacoes/Periodos", (int utilizadorID, bool intercalares) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Results.Json(user?[intercalares ? "AvaliacoesIntercalares" : "Avaliacoes"]?["Periodos"]?.DeepClone() ?? new JsonArray());
            });

            app.MapGet("/magic/Avaliacoes/Instrumentos", (int utilizadorID) => List(data, utilizadorID, "Instrumentos"));

            // The daily records of a month, a day's record, the emojis a reaction takes, and a reaction kept on its day.
            app.MapGet("/magic/RegistoDiario/GetRegistos", (int utilizadorID, int ano, int mes) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Results.Json(new JsonArray((user?["RegistoDiario"]?.AsArray() ?? new JsonArray())
                        .Where(r => ((DateTime)r["Data"]).Year == ano && ((DateTime)r["Data"]).Month == mes).Select(r => r.DeepClone()).ToArray()));
            });

            app.MapGet("/magic/RegistoDiario/GetRegisto", (int utilizadorID, int registoID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                {
                    var registo = user?["RegistoDiario"]?.AsArray().FirstOrDefault(r => (int)r["Id"] == registoID);
                    return registo == null ? Results.NotFound() : Results.Json(registo.DeepClone());
                }
            });

            app.MapGet("/magic/RegistoDiario/GetEmojis", () =>
            {
                lock (data)
                    return Results.Json(data.List("emojis").DeepClone());
            });

            app.MapPost("/magic/RegistoDiario/Reagir", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var user = Accounts.Student(data, (int)body["UtilizadorID"]);
                lock (data)
                {
                    var registo = user?["RegistoDiario"]?.AsArray().FirstOrDefault(r => Store.Text(r["Id"]) == Store.Text(body["RegistoID"]));
                    if (registo == null)
                        return Server.Fail("Registo não encontrado");
                    if (!data.List("emojis").Any(e => Store.Text(e["Emoji"]) == Store.Text(body["Emoji"])))
                        return Server.Fail("Reação desconhecida");
                    registo["Reacao"] = new JsonObject { ["Emoji"] = body["Emoji"]?.DeepClone(), ["Comentario"] = body["Comentario"]?.DeepClone() };
                }
                return Server.Ok(null);
            });

            // Newest first: by day (dd-MM-yyyy), then by hour.
            app.MapGet("/magic/Sumarios/GetSumarios", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                    return Results.Json(new JsonArray((user["Sumarios"]?.AsArray() ?? new JsonArray())
                        .OrderByDescending(s => DateTime.ParseExact((string)s["Data"], "dd-MM-yyyy", CultureInfo.InvariantCulture))
                        .ThenByDescending(s => (string)s["Hora"]).Select(s => s.DeepClone()).ToArray()));
            });

            // The lessons from that Monday to the Sunday after.
            app.MapGet("/magic/Horario/GetHorario", (int utilizadorID, DateTime inicio) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Results.Json(new JsonArray((user?["Horario"]?.AsArray() ?? new JsonArray())
                        .Where(l => (DateTime)l["Inicio"] >= inicio && (DateTime)l["Inicio"] < inicio.AddDays(7)).Select(l => l.DeepClone()).ToArray()));
            });

            app.MapGet("/magic/Agenda/GetAgenda", (int utilizadorID) => List(data, utilizadorID, "Agenda"));

            // The guardian has read the entry.
            app.MapPost("/magic/Agenda/TomarConhecimento", (int utilizadorID, int adendaID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                {
                    var adenda = user?["Agenda"]?.AsArray().FirstOrDefault(a => (int)a["Id"] == adendaID);
                    if (adenda == null)
                        return Server.Fail("Entrada não encontrada");
                    adenda["JaTomouConhecimento"] = true;
                }
                return Server.Ok(null);
            });
        }
    }
}
