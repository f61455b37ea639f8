// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init gives Xamarin.Forms a platform, the activity loads
// the application, and the renderers the head exports are created for the elements shown.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static bool IsInitialized { get; private set; }
        public static Context Context { get; private set; }

        public static void Init(Context activity, Android.OS.Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            IsInitialized = true;
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.Info = new Platform.Android.AndroidDeviceInfo();
            DependencyService.Register<Platform.Android.ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : IVisualElementRenderer
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) { Context = context; }
        protected Context Context { get; }
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }
        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TView)element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        protected abstract TNativeView CreateNativeControl();

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (Control == null && e.NewElement != null)
                Control = CreateNativeControl();
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
        public LabelRenderer(Context context) : base(context) { }
        protected override global::Android.Widget.TextView CreateNativeControl() => new global::Android.Widget.TextView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            Control.Text = Element.Text;
        }

        /// <summary>
        /// Only Text reaches the TextView in this stub; the Xamarin.Forms LabelRenderer also
        /// applies color, font and the Label's other properties.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Label.TextProperty.PropertyName)
                Control.Text = Element.Text;
        }
    }

    /// <summary>
    /// No text passes between the Editor and the EditText in this stub; the Xamarin.Forms
    /// EditorRenderer shows the Editor's text and writes typed text back to it.
    /// </summary>
    public class EditorRenderer : ViewRenderer<Editor, global::Android.Widget.EditText>
    {
        public EditorRenderer(Context context) : base(context) { }
        protected override global::Android.Widget.EditText CreateNativeControl() => new global::Android.Widget.EditText(Context);
    }

    /// <summary>
    /// Control is a plain View, and UpdateAdapter does nothing in this stub; the Xamarin.Forms
    /// CarouselView renderer is a RecyclerView whose adapter shows ItemsSource.
    /// </summary>
    public class CarouselViewRenderer : ViewRenderer<CarouselView, global::Android.Views.View>
    {
        public CarouselViewRenderer(Context context) : base(context) { }
        protected CarouselView Carousel => Element;
        protected override global::Android.Views.View CreateNativeControl() => new global::Android.Views.View(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<CarouselView> e)
        {
            base.OnElementChanged(e);
            UpdateAdapter();
        }

        protected virtual void UpdateAdapter() { }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ItemsView.ItemsSourceProperty.PropertyName)
                UpdateAdapter();
        }
    }

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application _application;

        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState) { }

        protected void LoadApplication(Application application)
        {
            _application = application;
            Xamarin.Forms.Application.Current = application;
            AndroidHost.Current.Load(application);
            application.SendStart();
        }

        bool _paused;

        protected override void OnResume()
        {
            if (_paused) _application?.SendResume();
            _paused = false;
        }

        protected override void OnPause()
        {
            _paused = true;
            _application?.SendSleep();
        }
    }

    /// <summary>
    /// Fixed sizes and scaling are used here; the Xamarin.Forms device info reads them from the
    /// device's display.
    /// </summary>
    class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2340);
        public override Size ScaledScreenSize => new Size(392, 850);
        public override double ScalingFactor => 2.75;
    }

    class ResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// These styles are empty, unlike the Xamarin.Forms ones, which set font size and color.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            var d = new ResourceDictionary();
            foreach (var name in new[] { "TitleStyle", "SubtitleStyle", "BodyStyle", "CaptionStyle", "ListItemTextStyle", "ListItemDetailTextStyle" })
                d[name] = new Style(typeof(Label));
            return d;
        }
    }

    class AndroidTicker : Ticker
    {
        bool _on;
        protected override void EnableTimer()
        {
            _on = true;
            AndroidHost.Current.Post(Tick);
        }

        protected override void DisableTimer() => _on = false;

        void Tick()
        {
            if (!_on) return;
            SendSignals(250);
            AndroidHost.Current.Post(Tick);
        }
    }

    // The app's own files (the images' cache): a folder "store" in the app's folder.
    class AppStore : IIsolatedStorageFile
    {
        readonly string _root = Path.Combine(Context.FilesDir, "store");

        string Full(string path) => Path.Combine(_root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }

    class AndroidPlatformServices : IPlatformServices
    {
        /// <summary>
        /// The stub never asks for a thread switch and always reports the Light theme;
        /// Xamarin.Forms checks the current thread and reads the system theme.
        /// </summary>
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;
        public void BeginInvokeOnMainThread(Action action) => AndroidHost.Current.Post(action);
        public Ticker CreateTicker() => new AndroidTicker();
        // The app's assemblies as an installed package has them: the loaded ones and all they reference.
        public Assembly[] GetAssemblies()
        {
            var all = AppDomain.CurrentDomain.GetAssemblies().ToList();
            for (var i = 0; i < all.Count; i++)
                foreach (var name in all[i].GetReferencedAssemblies())
                    if (!all.Any(a => a.GetName().Name == name.Name))
                        try { all.Add(Assembly.Load(name)); } catch (System.IO.FileNotFoundException) { }
            return all.ToArray();
        }
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// The cancellation token is ignored here.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new System.Net.Http.HttpClient().GetStreamAsync(uri);
        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStore();
        /// <summary>
        /// Only logs in this stub; Xamarin.Forms opens the URI through an Android intent.
        /// </summary>
        public void OpenUriAction(Uri uri) => AndroidHost.Current.Log("open uri " + uri);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => AndroidHost.Current.StartTimer(interval, callback);
        /// <summary>
        /// Does nothing here; Xamarin.Forms closes the activity.
        /// </summary>
        public void QuitApplication() { }
        /// <summary>
        /// The stub returns a fixed 100 by 20 size; Xamarin.Forms measures the native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
    }
}
