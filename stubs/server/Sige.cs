// The server stand-in's SIGE server: what each school's server keeps of a card.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;

namespace StandInServer
{
    public static class Sige
    {
        public static void MapSige(this WebApplication app, Store data)
        {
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
