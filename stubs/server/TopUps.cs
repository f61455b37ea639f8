// The server stand-in's top-ups: the methods, the fee for an amount, references (one-off MB, Payshop, annual), an MB WAY
// request, the billing registration; and the payment network's notice that credits the balance.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class TopUps
    {
        static readonly string[] Metodos = { "ReferenciaMB", "MBWay", "PayShop", "ReferenciaMBAno" };

        // The fee of a method: a fixed part and a percentage of the amount (seed "taxas"), to the cent.
        public static decimal Fee(Store data, string tipo, decimal montante)
        {
            var taxa = data.Seed("taxas")?[tipo];
            return Math.Round(((decimal?)taxa?["Fixa"] ?? 0) + montante * ((decimal?)taxa?["Percentagem"] ?? 0) / 100, 2);
        }

        static JsonObject Reference(Store data, int utilizadorID, string tipo, decimal? montante, string telefone = null)
        {
            var pagamentos = data.List("encomendas");
            var referencia = $"{900000000 + pagamentos.Count + 1}";
            pagamentos.Add(new JsonObject
            {
                ["Referencia"] = referencia, ["Montante"] = montante, ["UtilizadorID"] = utilizadorID, ["Modo"] = tipo, ["Telefone"] = telefone,
                ["Carregamento"] = true, ["Paga"] = false
            });
            return new JsonObject { ["Entidade"] = Meals.Entidade, ["Referencia"] = referencia, ["Montante"] = montante?.ToString("0.00") };
        }

        public static void MapTopUps(this WebApplication app, Store data)
        {
            app.MapGet("/magic/Carregamentos/GetMetodos", () =>
                Results.Json(new JsonArray(Metodos.Select(m => (JsonNode)new JsonObject { ["Tipo"] = Array.IndexOf(Metodos, m), ["Text"] = m, ["Image"] = m.ToLower() + ".png" }).ToArray())));

            app.MapGet("/magic/Carregamentos/CalcularTaxa", (decimal montante, string tipo) =>
            {
                lock (data)
                {
                    var taxa = Fee(data, tipo, montante);
                    return Server.Ok(new JsonObject { ["Taxa"] = taxa, ["MontanteATransferir"] = montante + taxa });
                }
            });

            // A reference for the amount (none: the payer chooses it), or the card's annual one.
            app.MapPost("/magic/Carregamentos/Referencia", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var montante = (decimal?)body["Montante"];
                if (montante != null && montante <= 0)
                    return Server.Fail("Montante inválido");
                lock (data)
                {
                    var tipo = Store.Text(body["Tipo"]);
                    var anual = tipo == "ReferenciaMBAno"
                        ? data.List("encomendas").FirstOrDefault(e => Store.Text(e["Modo"]) == tipo && (int)e["UtilizadorID"] == (int)body["UtilizadorID"]) : null;
                    var referencia = anual == null ? Reference(data, (int)body["UtilizadorID"], tipo, montante)
                        : new JsonObject { ["Entidade"] = Meals.Entidade, ["Referencia"] = anual["Referencia"]?.DeepClone() };
                    referencia["Comissao"] = Fee(data, tipo, montante ?? 0);
                    return Server.Ok(referencia);
                }
            });

            app.MapPost("/magic/Carregamentos/MBWay", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var telefone = Store.Text(body["Telefone"]);
                if (telefone?.Length != 9 || (decimal)body["Montante"] <= 0)
                    return Server.Fail("Pedido MB WAY inválido");
                lock (data)
                    return Server.Ok(Reference(data, (int)body["UtilizadorID"], "MBWay", (decimal)body["Montante"], telefone));
            });

            app.MapPost("/magic/Carregamentos/Registo", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var user = Accounts.Student(data, (int)body["UtilizadorID"]);
                if (user == null)
                    return Server.Fail("Utilizador não encontrado");
                lock (data)
                    user["RegistoCarregamentos"] = body.DeepClone();
                return Server.Ok(null);
            });

            app.MapGet("/magic/Carregamentos/Registo", (int utilizadorID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                lock (data)
                    return Server.Ok(user?["RegistoCarregamentos"]);
            });
        }
    }
}
