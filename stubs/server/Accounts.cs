// The server stand-in's identity server (schools, parameters) and card server (users, logins, registration).
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Accounts
    {
        public static void MapAccounts(this WebApplication app, Store data)
        {
            // The schools, each pointing at this server.
            app.MapGet("/identity", (HttpRequest request) =>
            {
                var schools = new JsonArray();
                lock (data)
                    foreach (var school in data.List("schools"))
                    {
                        var copy = school.DeepClone().AsObject();
                        copy["uriUnicard"] = request.Self();
                        schools.Add(copy);
                    }
                return Results.Json(schools);
            });

            app.MapGet("/identity/Parametros/GetParametros", (HttpRequest request) =>
                Server.Ok(new JsonObject { ["URIUnicard"] = request.Self(), ["URIIdonic"] = request.Self() }));

            app.MapGet("/Utilizador/GetUtilizador", (int id) =>
            {
                var user = Student(data, id);
                return user == null ? Server.Fail("Utilizador não encontrado") : Server.Ok(user["Utilizador"]);
            });

            // E-mail or process number, and the password.
            app.MapPost("/Utilizador/Login", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var login = Store.Text(body["Login"]);
                var user = FindUser(data, u => Store.Text(u["Email"]) == login || Store.Text(u["Processo"]) == login, body["Password"], "Password");
                return user == null ? Server.Fail("Credenciais inválidas") : Server.Ok(user["Utilizador"]);
            });

            // Card number and PIN, or the school username and its password.
            app.MapPost("/magic/Utilizador/Login", async (HttpRequest request) =>
            {
                var body = await request.Body();
                var login = Store.Text(body["Login"]);
                var user = FindUser(data, u => Store.Text(u["CardSerial"]) == login, body["Password"], "Pin")
                    ?? FindUser(data, u => Store.Text(u["UserName"]) == login, body["Password"], "Password");
                return user == null ? Server.Fail("Credenciais inválidas") : Server.Ok(user["Utilizador"]);
            });

            // Instructions go to an address in the school's records; the answer is the same either way.
            app.MapPost("/Utilizador/Registar", async (HttpRequest request) =>
            {
                var email = Store.Text((await request.Body())["Email"]);
                if (FindUser(data, u => Store.Text(u["Email"]) == email) != null)
                    lock (data) data.List("registos").Add(new JsonObject { ["Email"] = email, ["Data"] = DateTime.Now });
                return Server.Ok(null);
            });
        }

        // The seeded user of that id (the card's IDAlunoSige).
        public static JsonObject Student(Store data, int id) => FindUser(data, u => (int?)u["IDAlunoSige"] == id);

        // A seeded user: { "Password", "Pin", "Utilizador": { the card server's user } }.
        public static JsonObject FindUser(Store data, Func<JsonObject, bool> match, JsonNode password = null, string secret = null)
        {
            lock (data)
                return data.List("users").Select(u => u.AsObject())
                    .FirstOrDefault(u => match(u["Utilizador"].AsObject()) && (secret == null || Store.Text(u[secret]) == Store.Text(password)));
        }
    }
}
