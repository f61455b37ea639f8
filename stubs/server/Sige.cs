// The server stand-in's SIGE server: what each school's server keeps of a card.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Sige
    {
        public static void MapSige(this WebApplication app, Store data)
        {
            // A new code each time it is asked for: the card serial and a one-time number; the server keeps them.
            app.MapGet("/magic/Utilizador/CartaoQRCode", (int utilizadorID) =>
            {
                var user = Accounts.FindUser(data, u => (int?)u["IDAlunoSige"] == utilizadorID);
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

            app.MapGet("/magic/Utilizador/Saldo", (int utilizadorID) =>
            {
                var user = Accounts.FindUser(data, u => (int?)u["IDAlunoSige"] == utilizadorID);
                if (user == null)
                    return Server.Fail("Utilizador não encontrado");
                lock (data)
                    return Server.Ok(new JsonObject { ["Id"] = utilizadorID, ["Nome"] = user["Utilizador"]["Nome"]?.DeepClone(), ["Saldo"] = user["Saldo"]?.DeepClone() ?? 0, ["Moeda"] = user["Moeda"]?.DeepClone() ?? "€" });
            });
        }
    }
}
