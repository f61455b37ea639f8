/*
 * Tests the card tab and the pages around it: the tiles of one account's profile and of a second
 * added account, tiles that open pages or other apps, the card's QR code and its renewal, scanning
 * a station code, and the start and more pages. Station codes are scanned from PNG files that
 * QrPicture renders, so the app decodes a real image. Pages not reachable from the tabs are pushed
 * through Host.Post and then read with Host.Screen.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using SkiaSharp;
using Xunit;
using ZXing;

namespace dalrabex.Tests
{
    public class HomeTests
    {
        // A picture of a QR code holding text, as a camera would see it.
        static string QrPicture(string text)
        {
            // The 200×200 QR matrix is rendered to raw pixel bytes, then copied into a Bgra8888
            // bitmap of the same width and height. It is saved with a .png suffix so it reads as
            // an image file.
            var pixels = new ZXing.Rendering.PixelDataRenderer().Render(
                new ZXing.QrCode.QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, 200, 200), BarcodeFormat.QR_CODE, text);
            var file = Path.GetTempFileName() + ".png";
            using (var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888)))
            {
                // Copies the renderer's bytes directly into the bitmap's pixel memory, so the
                // renderer's byte layout has to match Bgra8888 at four bytes per pixel.
                System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
                using var data = bitmap.Encode(SKEncodedImageFormat.Png, 100);
                File.WriteAllBytes(file, data.ToArray());
            }
            return file;
        }

        static Phone StudentOnTheCard()
        {
            var phone = new Phone();
            // One station, whose key is the same text that the scanning test encodes in its QR
            // picture.
            phone.Seed["postos"] = new JsonArray(new JsonObject { ["Chave"] = "BIBLIOTECA&MEDIATECA", ["Nome"] = "Biblioteca" });
            phone.Start();
            phone.AddAccount();
            return phone;
        }

        [Fact]
        public void TheCardTabShowsTheCardAndTheTilesOfItsProfile()
        {
            using var phone = StudentOnTheCard();
            var screen = phone.Run("tap tab Cartão");
            // The student card shows name, process number, role and validity, followed by the
            // student's tiles.
            Assert.Contains("Ana Silva\nProcesso 5501\nAluno\nVálido até\n31-08-2027\nCartão\nSaldo e movimentos\nMoodle\n@Campus\n", screen);

            phone.Run("tap tab Definições", "tap Adicionar conta");
            phone.AddAccount("rui@example.org", "outra");
            // The second account's card shows the Colaborador tiles and has no validity line.
            Assert.Contains("Rui Costa\nProcesso 7702\nColaborador\nCartão\nPicagens\nAusências\nFerias\nMoodle\n", phone.Run("tap tab Cartão"));
        }

        [Theory]
        [InlineData("Saldo e movimentos", "== Saldo 0.00 €")]
        [InlineData("Moodle", "[app] com.moodle.moodlemobile")]
        [InlineData("@Campus", "[app] pt.campus.app")]
        public void EachTileOpensItsPageOrApp(string tile, string opened)
        {
            using var phone = StudentOnTheCard();
            // The balance starts at 0.00 here, while Moodle and @Campus launch other apps by
            // package name.
            Assert.Contains(opened, phone.Run("tap " + tile));
        }

        [Fact]
        public void TheQrCodeIsTheServersAndRenewsEveryMinuteAlsoAfterAReturn()
        {
            using var phone = StudentOnTheCard();
            // The code is the card serial C0101 followed by a counter that goes up by one for each
            // code issued.
            Assert.Contains("[QR_CODE: C0101-000001]", phone.Run("tap Cartão"));
            Assert.Contains("[QR_CODE: C0101-000002]", phone.Run("wait 60"));
            // Leaving for the scanner and coming back fetches a new code, and the one-minute
            // renewal keeps running after that return.
            Assert.Contains("[QR_CODE: C0101-000003]", phone.Run("tap Ler código do posto", "back"));
            Assert.Contains("[QR_CODE: C0101-000004]", phone.Run("wait 60"));
        }

        [Fact]
        public void ScanningAStationCodeStartsASessionAndAPictureWithoutOneIsRefused()
        {
            using var phone = StudentOnTheCard();
            phone.Run("tap Cartão", "tap Ler código do posto");
            // An empty temporary file holds no QR code, so it is refused.
            Assert.Contains("[alert] Alerta: Código QR inválido", phone.Run("scan " + Path.GetTempFileName()));

            phone.Run("answer Fechar", "scan " + QrPicture("BIBLIOTECA&MEDIATECA"));
            var sessao = Assert.Single(phone.Store.List("sessoes"));
            Assert.Equal("BIBLIOTECA&MEDIATECA", (string)sessao["Posto"]);
            // The session records the station key and the user's IDAlunoSige, 101.
            Assert.Equal(101, (int)sessao["UtilizadorID"]);
        }

        [Fact]
        public void TheHiddenStartTabShowsTheNewsAndReachesTheSchool()
        {
            using var phone = new Phone();
            phone.Seed["noticias"] = JsonNode.Parse(@"[ { ""Id"": 1, ""title"": ""Feira do livro"", ""text"": ""No ginásio."" } ]");
            phone.Seed["contactos"] = JsonNode.Parse(@"{ ""Telefone"": ""210000000"", ""Email"": ""secretaria@example.org"", ""Morada"": ""Rua da Escola, 1"" }");
            phone.Start();
            phone.AddAccount();
            // The start page is not a visible tab, so the test pushes it onto the Shell's
            // navigation.
            phone.Host.Post(async () => await Xamarin.Forms.Shell.Current.Navigation.PushAsync(new Views.FirstPage()));
            var screen = phone.Host.Screen();
            Assert.Contains("Feira do livro", screen);
            // The two icon glyphs dial the seeded phone number and mail the seeded address.
            Assert.Contains("[call] 210000000", phone.Run("tap \uf095"));
            Assert.Contains("[mail] secretaria@example.org", phone.Run("tap \uf0e0"));
            Assert.Contains("No ginásio.", phone.Run("tap Feira do livro"));
        }

        [Fact]
        public void TheMorePageListsTheStoredItems()
        {
            using var phone = new Phone();
            phone.Start();
            // The more page reads its items from the MockDataStore registered with
            // DependencyService, so an item added before the push appears on it. No account is
            // needed.
            Xamarin.Forms.DependencyService.Get<Services.MockDataStore>().AddItemAsync(new Models.Item { Text = "Regulamento", Description = "Regras da escola" });
            phone.Host.Post(async () => await Xamarin.Forms.Shell.Current.Navigation.PushAsync(new Views.MorePage()));
            Assert.Contains("Regulamento\nRegras da escola", phone.Host.Screen());
            Assert.Contains("[alert] Regulamento: Regras da escola", phone.Run("tap Regulamento"));
        }
    }
}
