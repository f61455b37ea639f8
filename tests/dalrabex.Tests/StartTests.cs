using Xunit;

namespace dalrabex.Tests
{
    public class StartTests
    {
        [Fact]
        public void ColorsHoldTheKeysTheShellLooksUp()
        {
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), new Android.OS.Bundle());
            var colors = new dalrabex.Resources.Styles.Colors();
            foreach (var key in new[] { "LightPageBackgroundColor", "DarkPageBackgroundColor", "LigthBarText", "DarkBarText", "Accent" })
                Assert.True(colors.ContainsKey(key), key);
        }
    }
}
