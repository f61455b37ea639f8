// The server stand-in's canteens: the week's meals and each card's bookings, booking and unbooking (which move the
// balance by a movement), and orders of meals paid by MB WAY or a Multibanco reference.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Meals
    {
        public const string Entidade = "21312";

        static JsonArray Booked(JsonObject user) => (user["Marcacoes"] ??= new JsonArray()).AsArray();

        static decimal Balance(JsonObject user) => (user["Movimentos"]?.AsArray() ?? new JsonArray()).Sum(m => (decimal)m["Valor"]);

        static void Move(JsonObject user, string descricao, decimal valor)
        {
            var moves = (user["Movimentos"] ??= new JsonArray()).AsArray();
            moves.Add(new JsonObject { ["Id"] = moves.Count + 1000, ["Data"] = DateTime.Now, ["Descricao"] = descricao, ["Valor"] = valor });
        }

        public static void MapMeals(this WebApplication app, Store data)
        {
            app.MapGet("/magic/Refeicoes/GetRefeitorios", () =>
            {
                lock (data)
                    return Results.Json(new JsonArray(data.List("refeicoes").Select(r => r["Refeitorio"]).GroupBy(r => (int)r["Id"]).Select(g => g.First().DeepClone()).ToArray()));
            });

            // The meals from that Monday to the Sunday after, of the canteen asked (all when none), each with the card's state.
            app.MapGet("/magic/Refeicoes/GetSemana", (int utilizadorID, DateTime inicio, int? refeitorioID) =>
            {
                var user = Accounts.Student(data, utilizadorID);
                if (user == null)
                    return Results.NotFound();
                lock (data)
                {
                    var booked = Booked(user).Select(b => (int)b).ToList();
                    return Results.Json(new JsonArray(data.List("refeicoes")
                        .Where(r => (DateTime)r["Data"] >= inicio && (DateTime)r["Data"] < inicio.AddDays(7) && (refeitorioID == null || (int)r["Refeitorio"]["Id"] == refeitorioID))
                        .Select(r =>
                        {
                            var copy = r.DeepClone().AsObject();
                            copy["Estado"] = booked.Contains((int)r["Id"]) ? ((DateTime)r["Data"] < DateTime.Today ? "Consumida" : "Marcada") : "Disponivel";
                            return (JsonNode)copy;
                        }).ToArray()));
                }
            });

            app.MapPost("/magic/Refeicoes/Marcar", (int utilizadorID, int refeicaoID) => Book(data, utilizadorID, refeicaoID, true));
            app.MapPost("/magic/Refeicoes/Desmarcar", (int utilizadorID, int refeicaoID) => Book(data, utilizadorID, refeicaoID, false));

            // An order gets a reference to pay; paying it (below) books its meals.
            app.MapPost("/magic/Refeicoes/Encomendar", async (HttpRequest request) =>
            {
                var body = await request.Body();
                lock (data)
                {
                    var linhas = body["Linhas"].AsArray();
                    var refeicoes = data.List("refeicoes");
                    decimal montante = 0;
                    foreach (var linha in linhas)
                    {
                        var refeicao = refeicoes.FirstOrDefault(r => (int)r["Id"] == (int)linha["RefeicaoID"]);
                        if (refeicao == null || (DateTime)refeicao["Data"] < DateTime.Today)
                            return Server.Fail("Refeição indisponível");
                        montante += (decimal)refeicao["Preco"] * (int)linha["Quantidade"];
                    }
                    if (Store.Text(body["Modo"]) == "MBWAY" && Store.Text(body["Telefone"])?.Length != 9)
                        return Server.Fail("Número de telemóvel inválido");
                    var encomendas = data.List("encomendas");
                    var referencia = $"{900000000 + encomendas.Count + 1}";
                    encomendas.Add(new JsonObject
                    {
                        ["Referencia"] = referencia, ["Montante"] = montante, ["UtilizadorID"] = body["UtilizadorID"]?.DeepClone(), ["Linhas"] = linhas.DeepClone(),
                        ["Modo"] = body["Modo"]?.DeepClone(), ["Telefone"] = body["Telefone"]?.DeepClone(), ["Paga"] = false
                    });
                    return Server.Ok(new JsonObject { ["Entidade"] = Entidade, ["Referencia"] = referencia, ["Montante"] = montante.ToString("0.00") });
                }
            });

            // A top-up credits the balance by the amount paid; a meal order books its meals. The annual reference stays open.
            app.MapPost("/pagamentos/Pago", (string referencia, decimal? montante) =>
            {
                lock (data)
                {
                    var encomenda = data.List("encomendas").FirstOrDefault(e => Store.Text(e["Referencia"]) == referencia);
                    if (encomenda == null || (bool)encomenda["Paga"])
                        return Results.NotFound();
                    var user = Accounts.Student(data, (int)encomenda["UtilizadorID"]);
                    if ((bool?)encomenda["Carregamento"] == true)
                    {
                        var valor = (decimal?)encomenda["Montante"] ?? montante ?? 0;
                        encomenda["Paga"] = Store.Text(encomenda["Modo"]) != "ReferenciaMBAno";
                        Move(user, "Carregamento " + Store.Text(encomenda["Modo"]), valor);
                        return Results.Ok();
                    }
                    encomenda["Paga"] = true;
                    foreach (var linha in encomenda["Linhas"].AsArray())
                        Booked(user).Add((int)linha["RefeicaoID"]);
                    return Results.Ok();
                }
            });
        }

        static IResult Book(Store data, int utilizadorID, int refeicaoID, bool marcar)
        {
            var user = Accounts.Student(data, utilizadorID);
            lock (data)
            {
                var refeicao = data.List("refeicoes").FirstOrDefault(r => (int)r["Id"] == refeicaoID);
                if (user == null || refeicao == null)
                    return Server.Fail("Refeição não encontrada");
                if ((DateTime)refeicao["Data"] < DateTime.Today)
                    return Server.Fail("Refeição expirada");
                var booked = Booked(user);
                var at = booked.FirstOrDefault(b => (int)b == refeicaoID);
                var preco = (decimal)refeicao["Preco"];
                var nome = $"{Store.Text(refeicao["Produto"]["Name"])} {(DateTime)refeicao["Data"]:dd-MM}";
                if (marcar == (at != null))
                    return Server.Fail(marcar ? "Refeição já marcada" : "Refeição não marcada");
                if (marcar && Balance(user) < preco)
                    return Server.Fail("Saldo insuficiente");
                if (marcar)
                    booked.Add(refeicaoID);
                else
                    booked.Remove(at);
                Move(user, (marcar ? "Marcação " : "Desmarcação ") + nome, marcar ? -preco : preco);
                return Server.Ok(null);
            }
        }
    }
}
