// The server stand-in: one small ASP.NET Core app in place of the identity server, the card server and each
// school's SIGE server. Its data lives in memory, loaded at start from the JSON seed file the caller names.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace StandInServer
{
    public static class Server
    {
        // Starts on 127.0.0.1 at the port given (0: a free one); Urls holds the address.
        public static WebApplication Start(string seedFile, int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            builder.Logging.ClearProviders();
            var data = new Store(JsonNode.Parse(File.ReadAllText(seedFile)).AsObject());
            builder.Services.AddSingleton(data);
            var app = builder.Build();
            app.MapAccounts(data);
            app.MapSige(data);
            app.MapStaff(data);
            app.MapEducandos(data);
            app.MapSchool(data);
            app.MapMeals(data);
            app.MapTopUps(data);
            app.Start();
            return app;
        }

        // The address the caller reached this server at: the base of every server the app is given.
        public static string Self(this HttpRequest request) => $"{request.Scheme}://{request.Host}";

        public static IResult Ok(JsonNode value) => Results.Json(new JsonObject { ["Ok"] = true, ["Value"] = value?.DeepClone(), ["Message"] = "" });
        public static IResult Fail(string message) => Results.Json(new JsonObject { ["Ok"] = false, ["Message"] = message });

        public static async Task<JsonObject> Body(this HttpRequest request) =>
            (await JsonNode.ParseAsync(request.Body))?.AsObject() ?? new JsonObject();
    }

    // The seed's data; callers that change it lock the store.
    public class Store
    {
        readonly JsonObject _root;

        public Store(JsonObject root) { _root = root; }

        public JsonNode Seed(string name)
        {
            lock (this) return _root[name];
        }

        public JsonArray List(string name)
        {
            lock (this) return (_root[name] ??= new JsonArray()).AsArray();
        }

        public static string Text(JsonNode node) => node?.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node?.ToJsonString();
    }
}
