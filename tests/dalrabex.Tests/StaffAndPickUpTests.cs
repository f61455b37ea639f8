/*
 * Tests two card screens. The first lists purchases waiting to be picked up, and its QR code is
 * decoded back from the drawn bit matrix. The second shows a staff member's clock-ins, absences
 * and holidays, fetched through a web service. StaffOnTheCard seeds web-service credentials and
 * the second seed user's records, then signs in as that user. Its password argument lets one test
 * make the service refuse.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace dalrabex.Tests
{
    public class StaffAndPickUpTests
    {
        [Fact]
        public void APurchaseToPickUpShowsItsCode()
        {
            using var phone = new Phone();
            // The third purchase is already picked up and carries no products, so it must not be
            // listed at all.
            phone.Seed["users"][0]["Compras"] = JsonNode.Parse(@"[
                { ""Id"": 1, ""Descricao"": ""Material escolar"", ""DataDaCompra"": ""2026-09-03T10:00:00"", ""Total"": 4.5, ""QRCODE"": ""COMPRA-0001"",
                  ""Produtos"": [ { ""Descricao"": ""Caderno"", ""Quantidade"": 3, ""Preco"": 1.5 } ] },
                { ""Id"": 2, ""Descricao"": ""Bata"", ""DataDaCompra"": ""2026-09-04T11:00:00"", ""Total"": 12, ""QRCODE"": ""COMPRA-0002"",
                  ""Produtos"": [ { ""Descricao"": ""Bata de laboratório"", ""Quantidade"": 1, ""Preco"": 12 } ] },
                { ""Id"": 3, ""Descricao"": ""Levantada"", ""Levantada"": true, ""Total"": 1, ""QRCODE"": ""COMPRA-0003"" } ]");
            phone.Start();
            phone.AddAccount();

            var screen = phone.Open("LevantarComprasPage");
            Assert.Contains("Material escolar", screen);
            Assert.Contains("Bata de laboratório", screen);
            Assert.DoesNotContain("Levantada", screen);

            // The label shows the second purchase's code. The lines below check that the drawn
            // image holds that code too.
            Assert.Contains("[QR_CODE: COMPRA-0002]", phone.Run("tap Abrir código de barras"));
            var matrix = ((Page)phone.Host.CurrentPage()).FindByName<ZXingBarcodeImageView>("qrView").Matrix;
            // The matrix is copied row by row into a Gray8 buffer, a set bit becoming black (0)
            // and a clear one white (255). For a matrix 21 wide, the bit at x 3, y 2 lands at
            // index 2 × 21 + 3 = 45.
            var pixels = new byte[matrix.Width * matrix.Height];
            for (var y = 0; y < matrix.Height; y++)
                for (var x = 0; x < matrix.Width; x++)
                    pixels[y * matrix.Width + x] = matrix[x, y] ? (byte)0 : (byte)255;
            // HybridBinarizer turns the grey pixels back into bits, and MultiFormatReader locates
            // and decodes the QR symbol in them.
            var read = new MultiFormatReader().decode(new BinaryBitmap(new ZXing.Common.HybridBinarizer(new RGBLuminanceSource(pixels, matrix.Width, matrix.Height, RGBLuminanceSource.BitmapFormat.Gray8))));
            Assert.Equal("COMPRA-0002", read.Text);
        }

        static Phone StaffOnTheCard(string wsPassword = "<ws-password>")
        {
            var phone = new Phone();
            phone.Seed["ws"] = new JsonObject { ["User"] = "<ws-user>", ["Password"] = wsPassword };
            // The first day has two entries and two exits, the second day none and the third day
            // one of each. That makes six clock-ins in all and one day without any.
            phone.Seed["users"][1]["Picagens"] = JsonNode.Parse(@"[
                { ""DATA"": ""2026-09-07T00:00:00"", ""E1"": ""2026-09-07T08:58:00"", ""S1"": ""2026-09-07T13:02:00"", ""E2"": ""2026-09-07T14:00:00"", ""S2"": ""2026-09-07T17:31:00"" },
                { ""DATA"": ""2026-09-08T00:00:00"" },
                { ""DATA"": ""2026-09-09T00:00:00"", ""E1"": ""2026-09-09T09:10:00"", ""S1"": ""2026-09-09T16:00:00"" } ]");
            // One holiday falls in the previous year and a later one is not approved. Both are
            // still expected on the holiday screen.
            phone.Seed["users"][1]["Ferias"] = JsonNode.Parse(@"[
                { ""DATAFERIAS"": ""2025-08-11T00:00:00"", ""TIPOFERIAS"": ""Férias"", ""APROVADOSN"": true },
                { ""DATAFERIAS"": ""2026-08-03T00:00:00"", ""TIPOFERIAS"": ""Férias"", ""APROVADOSN"": true },
                { ""DATAFERIAS"": ""2026-08-04T00:00:00"", ""TIPOFERIAS"": ""Férias"", ""APROVADOSN"": true },
                { ""DATAFERIAS"": ""2026-12-24T00:00:00"", ""TIPOFERIAS"": ""Férias"", ""APROVADOSN"": false } ]");
            phone.Start();
            phone.AddAccount("rui@example.org", "outra");
            return phone;
        }

        [Fact]
        public void AStaffCardListsTheClockInsPerDayOnceEvenWhenShownAgain()
        {
            using var phone = StaffOnTheCard();
            var screen = phone.Run("tap Picagens");
            // Within a day the newest time comes first, so the exit at 16:00 is above the entry at
            // 09:10.
            Assert.Contains("09 SETEMBRO 2026\nSaída\n16:00\nEntrada\n09:10\n", screen);
            Assert.Equal(6, screen.Split('\n').Count(l => l == "Entrada" || l == "Saída"));

            // Coming back to the page must not add the same clock-ins again. A second load
            // appended to the first would give 12.
            screen = phone.Run("back", "tap Picagens");
            Assert.Equal(6, screen.Split('\n').Count(l => l == "Entrada" || l == "Saída"));
        }

        [Fact]
        public void AStaffCardListsTheDaysWithoutClockIn()
        {
            using var phone = StaffOnTheCard();
            var screen = phone.Run("tap Ausências");
            // Only the day seeded with no times counts as an absence. The day with four clock-ins
            // does not.
            Assert.Contains("08-09-2026", screen);
            Assert.DoesNotContain("07-09-2026", screen);
        }

        [Fact]
        public void AStaffCardListsTheHolidaysByMonthAndYear()
        {
            using var phone = StaffOnTheCard();
            var screen = phone.Run("tap Ferias");
            var december = screen.IndexOf("DECEMBER 2026");
            var august = screen.IndexOf("AUGUST 2026");
            // Headings go newest first: the December heading comes before the August one of the
            // same year, which comes before the previous year's August.
            Assert.True(december >= 0 && december < august && august < screen.IndexOf("AUGUST 2025"), screen);
        }

        [Fact]
        public void TheWebServiceRefusesAWrongUser()
        {
            // A seeded password the service doesn't accept keeps the clock-in list empty. The
            // holiday page also shows an alert once the first alert is closed.
            using var phone = StaffOnTheCard(wsPassword: "outra");
            Assert.DoesNotContain("Entrada", phone.Run("tap Picagens"));
            Assert.Contains("[alert] Alerta", phone.Run("answer Fechar", "back", "tap Ferias"));
        }
    }
}
