// The server stand-in's command: dotnet run --project stubs/server -- SEED.json PORT
var server = StandInServer.Server.Start(args[0], int.Parse(args.Length > 1 ? args[1] : "5080"));
Console.WriteLine("listening on " + server.Urls.First());
server.WaitForShutdown();
