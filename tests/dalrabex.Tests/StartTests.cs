using System;
using System.IO;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace dalrabex.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheProgramStartsOnTheShellsTabs()
        {
            Environment.SetEnvironmentVariable("DALRABEX_DATA", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            var host = AndroidHost.Launch(typeof(dalrabex.Droid.Resource).Assembly);

            var screen = host.Screen();
            Assert.Contains("[tab] Cartão *", screen);
            Assert.Contains("[tab] Definições", screen);
            Assert.DoesNotContain("Início", screen);

            Assert.Contains("[tab] Definições *", host.Run("tap Definições"));
        }
    }
}
