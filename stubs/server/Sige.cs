// The server stand-in's SIGE server: what each school's server keeps of a card.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Sige
    {
        static IEnumerable<JsonNode> Movements(JsonObject user) => user["Movimentos"]?.AsArray() ?? new JsonArray();

        public static void MapSige(this WebApplication app, Store data)
        {
            // A new code each time it is asked for: the card serial and a one-time number; the server keeps them.
            app.MapGet("/magic/Utilizador/CartaoQRCode", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                {
                    var codes = data.List("qrcodes");
                    var code = $"{Store.Text(user["Utilizador"]["CardSerial"])}-{codes.Count + 1:D6}";
                    codes.Add(new JsonObject { ["UtilizadorID"] = utilizadorID, ["Codigo"] = code });
                    return Results.Json(code);
                }
            });

            // A session at the station whose key the card read.
            app.MapPost("/magic/Sistema/IniciarSessao", (string chavePosto, int utilizadorID) =>
            {
                var posto = data.List("postos").FirstOrDefault(p => Store.Text(p["Chave"]) == chavePosto);
                if (posto == null)
                    return Server.Fail("Posto desconhecido");
                lock (data)
                    data.List("sessoes").Add(new JsonObject { ["Posto"] = chavePosto, ["UtilizadorID"] = utilizadorID, ["Inicio"] = DateTime.Now });
                return Server.Ok(null);
            });

            // The balance is what the movements add up to.
            app.MapGet("/magic/Utilizador/Saldo", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Server.Fail("Utilizador não encontrado");
                lock (data)
                    return Server.Ok(new JsonObject { ["Id"] = utilizadorID, ["Nome"] = user["Utilizador"]["Nome"]?.DeepClone(), ["Saldo"] = Movements(user).Sum(m => (decimal)m["Valor"]), ["Moeda"] = user["Moeda"]?.DeepClone() ?? "€" });
            });

            // Newest first, each with the balance after it, a page of Linhas at a time.
            app.MapGet("/magic/Movimentos/GetMovimentos", (int utilizadorID, int pagina, int linhas) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                {
                    decimal saldo = 0;
                    var moves = Movements(user).OrderBy(m => (DateTime)m["Data"]).Select(m =>
                    {
                        saldo += (decimal)m["Valor"];
                        return (JsonNode)new JsonObject { ["Id"] = m["Id"]?.DeepClone(), ["Data"] = m["Data"]?.DeepClone(), ["Descricao"] = m["Descricao"]?.DeepClone(), ["Valor"] = m["Valor"]?.DeepClone(), ["Saldo"] = saldo };
                    }).ToList();
                    moves.Reverse();
                    return Results.Json(new JsonArray(moves.Skip(pagina * linhas).Take(linhas).ToArray()));
                }
            });

            app.MapGet("/magic/Movimentos/GetDetalhes", (int utilizadorID, int movimentoID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                {
                    var move = user == null ? null : Movements(user).FirstOrDefault(m => (int)m["Id"] == movimentoID);
                    return move == null ? Results.NotFound() : Results.Json(move["Linhas"]?.DeepClone() ?? new JsonArray());
                }
            });

            // The purchases not picked up yet.
            app.MapGet("/magic/Compras/GetComprasPorLevantar", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Results.Json(new JsonArray((user?["Compras"]?.AsArray() ?? new JsonArray()).Where(c => (bool?)c["Levantada"] != true).Select(c => c.DeepClone()).ToArray()));
            });

            app.MapGet("/magic/Compras/GetCompra", (int utilizadorID, int compraID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                {
                    var compra = user?["Compras"]?.AsArray().FirstOrDefault(c => (int)c["Id"] == compraID);
                    return compra == null ? Results.NotFound() : Results.Json(compra.DeepClone());
                }
            });

            // Newest first, a page at a time.
            app.MapGet("/magic/Acessos/GetAcessos", (int utilizadorID, int pagina, int linhas) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                    return Results.Json(new JsonArray((user["Acessos"]?.AsArray() ?? new JsonArray()).OrderByDescending(a => (DateTime)a["Data"])
                        .Skip(pagina * linhas).Take(linhas).Select(a => a.DeepClone()).ToArray()));
            });
        }
    }
}
