// The server stand-in's staff web service: a user's clock-ins and holidays as the XML data sets it answers,
// to the web-service user and password of the seed ("ws") alone.
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer
{
    public static class Staff
    {
        public static void MapStaff(this WebApplication app, Store data)
        {
            app.MapGet("/cartao_ims/CartaoIMS_WS.asmx/Listagem_Picagens_Pessoas_username", (HttpRequest request, string username) =>
                DataSet(data, request, username, "Picagens"));
            app.MapGet("/cartao_ims/CartaoIMS_WS.asmx/Listagem_Ferias_Pessoas_Username", (HttpRequest request, string username) =>
                DataSet(data, request, username, "Ferias"));
        }

        // <NewDataSet><Table>one element per field</Table>...</NewDataSet>
        static IResult DataSet(Store data, HttpRequest request, string username, string list)
        {
            if (!Allowed(data, request))
                return Results.Unauthorized();
            var user = Accounts.FindUser(data, u => Store.Text(u["UserName"]) == username);
            lock (data)
            {
                var tables = (user?[list]?.AsArray() ?? new JsonArray()).Select(row =>
                    new XElement("Table", row.AsObject().Select(field => new XElement(field.Key, Store.Text(field.Value)))));
                return Results.Text(new XDocument(new XElement("NewDataSet", tables)).ToString(), "text/xml", Encoding.UTF8);
            }
        }

        static bool Allowed(Store data, HttpRequest request)
        {
            var ws = data.Seed("ws");
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Store.Text(ws?["User"]) + ":" + Store.Text(ws?["Password"])));
            return ws != null && request.Headers.Authorization.ToString() == expected;
        }
    }
}
