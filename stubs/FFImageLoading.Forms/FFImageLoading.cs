// Stand-in for FFImageLoading.Forms: the image loader's configuration and CachedImage as a plain Image.
using System.Net.Http;
using Xamarin.Forms;

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public HttpClient HttpClient { get; set; }
    }
}

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();
        public Config.Configuration Config { get; private set; } = new Config.Configuration();

        public void Initialize(Config.Configuration configuration) => Config = configuration;
    }
}

namespace FFImageLoading.Forms
{
    /// <summary>
    /// CacheDuration and DownsampleToViewSize change nothing here; in FFImageLoading they set
    /// caching and downsampling.
    /// </summary>
    public class CachedImage : Image
    {
        public int? CacheDuration { get; set; }
        public bool DownsampleToViewSize { get; set; }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static bool FastRenderer { get; private set; }
        public static void Init(bool? enableFastRenderer) => FastRenderer = enableFastRenderer == true;
    }
}
