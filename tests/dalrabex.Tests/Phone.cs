using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using StandInServer;
using Xamarin.Forms.Platform.Android;

namespace dalrabex.Tests
{
    // A phone running the app as the start command runs it, against the server stand-in on a free port.
    public sealed class Phone : IDisposable
    {
        public const string School = "Escola Secundária do Vale";

        readonly string _data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        readonly int _port;
        WebApplication _server;

        public JsonObject Seed { get; } = JsonNode.Parse(@"{
          ""schools"": [ { ""Name"": ""Escola Secundária do Vale"", ""uID"": ""ESV"" } ],
          ""users"": [
            { ""Password"": ""segredo"", ""Pin"": ""4321"", ""Saldo"": 12.5, ""Moeda"": ""€"",
              ""Utilizador"": { ""IDAlunoSige"": 101, ""Processo"": 5501, ""Nome"": ""Ana Silva"", ""UserName"": ""ana.silva"",
                ""Email"": ""ana@example.org"", ""Turma"": ""10A"", ""CardSerial"": ""C0101"", ""ValidadeCartaoTexto"": ""31-08-2027"",
                ""Perfis"": [ { ""PerfilID"": 1, ""Cargo"": ""Aluno"", ""DataDeValidade"": ""2027-08-31T00:00:00"" } ] } },
            { ""Password"": ""outra"", ""Pin"": ""1111"", ""Saldo"": 3, ""Moeda"": ""€"",
              ""Utilizador"": { ""IDAlunoSige"": 202, ""Processo"": 7702, ""Nome"": ""Rui Costa"", ""UserName"": ""rui.costa"",
                ""Email"": ""rui@example.org"", ""CardSerial"": ""C0202"",
                ""Perfis"": [ { ""PerfilID"": 4, ""Cargo"": ""Colaborador"", ""DataDeValidade"": ""2027-08-31T00:00:00"" } ] } }
          ]
        }").AsObject();

        public AndroidHost Host { get; private set; }
        public Store Store => _server.Services.GetRequiredService<Store>();

        public Phone()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Environment.SetEnvironmentVariable("DALRABEX_DATA", _data);
            Environment.SetEnvironmentVariable("DALRABEX_IDENTITY_ENDPOINT", $"http://127.0.0.1:{_port}/identity");
        }

        public void StartServer()
        {
            var seed = Path.Combine(_data, "seed.json");
            File.WriteAllText(seed, Seed.ToJsonString());
            // Off the app's main thread, as a server apart.
            _server = Task.Run(() => StandInServer.Server.Start(seed, _port)).Result;
        }

        // Starts the app as the start command does (the server first, unless told not to); returns the first screen.
        public string Start(bool server = true)
        {
            if (server && _server == null) StartServer();
            Host = AndroidHost.Launch(typeof(dalrabex.Droid.Resource).Assembly);
            return Host.Screen();
        }

        // A person's input, line by line; returns the last screen.
        public string Run(params string[] lines)
        {
            var screen = "";
            foreach (var line in lines) screen = Host.Run(line);
            return screen;
        }

        // Opens a page by its route alone, as an app link does: it is for the card in use.
        public string Open(string route) => Run("open " + route);

        // Stores the user's cards by the e-mail login.
        public string AddAccount(string email = "ana@example.org", string password = "segredo") =>
            Run("tap Email e senha", "answer " + School, "type Email " + email, "type Senha " + password, "tap Confirmar");

        // The payment network's notice that a reference was paid (with the amount, for a reference open to any).
        public void Pay(string referencia, decimal? montante = null)
        {
            using var client = new System.Net.Http.HttpClient();
            var url = $"http://127.0.0.1:{_port}/pagamentos/Pago?referencia={referencia}" + (montante == null ? "" : $"&montante={montante.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
            Task.Run(() => client.PostAsync(url, null)).Result.EnsureSuccessStatusCode();
        }

        public void Dispose()
        {
            if (_server != null) Task.Run(() => _server.StopAsync()).Wait();
        }
    }
}
