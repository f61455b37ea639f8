// Stand-in for Mono.Android: the Android types the head's files use, kept in memory.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Java.Lang
{
    public class Object { }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800 }

    public enum Permission { Denied = -1, Granted = 0 }

    // Every app is installed here: its launch intent names it.
    public class PackageManager
    {
        /// <summary>
        /// Every package name gives a launch intent in this stub, unlike Android, which gives null
        /// for a package that is not installed or has no launcher activity.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName) => new Intent { Package = packageName };
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        public float FontScale { get; set; } = 1f;
    }

    public class Resources
    {
        public Configuration Configuration { get; } = new Configuration();
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();

        public void UpdateConfiguration(Configuration config, Util.DisplayMetrics metrics)
        {
            Configuration.FontScale = config.FontScale;
            DisplayMetrics.SetTo(metrics);
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public float Density { get; set; } = 2.75f;
        public float ScaledDensity { get; set; } = 2.75f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2340;

        public void SetTo(DisplayMetrics o)
        {
            Density = o.Density; ScaledDensity = o.ScaledDensity; WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Dictionary<string, object> { }

    public enum BuildVersionCodes { N = 24, Q = 29, R = 30 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at R and settable in this stub, unlike Android, where it is read-only and
            /// reports the device's own level.
            /// </summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.R;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public int Argb { get; }
        public Color(int argb) { Argb = argb; }

        public static Color ParseColor(string s)
        {
            // Only hex parses in this stub, and a # string whose length is not 7 keeps its value
            // as written; Android's ParseColor also accepts colour names and throws for a # string
            // whose length is neither 7 nor 9.
            var v = Convert.ToUInt32(s.TrimStart('#'), 16);
            return new Color((int)(s.Length == 7 ? v | 0xFF000000 : v));
        }

        public override string ToString() => "#" + ((uint)Argb).ToString("X8");
    }

    public class Rect
    {
        public int Left, Top, Right, Bottom;
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class Insets
    {
        public int Left, Top, Right, Bottom;
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable { }

    public class GradientDrawable : Drawable
    {
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }

        public void SetCornerRadius(float radius) => CornerRadius = radius;

        /// <summary>
        /// The colour argument is ignored in this stub, unlike Android, which draws the stroke in
        /// that colour.
        /// </summary>
        [Obsolete]
        public void SetStroke(int width, Android.Content.Res.ColorStateList color) => StrokeWidth = width;
    }
}

namespace Android.Content.Res
{
    public class ColorStateList { }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags { Secure = 0x2000 }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
    }

    public class WindowInsets
    {
        public static class Type
        {
            public static int SystemBars() => 7;
        }

        public Graphics.Insets GetInsetsIgnoringVisibility(int typeMask) => new Graphics.Insets { Top = 66, Bottom = 132 };
    }

    public class WindowMetrics
    {
        public WindowInsets WindowInsets { get; } = new WindowInsets();
        public Graphics.Rect Bounds { get; } = new Graphics.Rect(0, 0, 1080, 2340);
    }

    public class Display
    {
        /// <summary>
        /// Leaves metrics unchanged in this stub, unlike Android, which fills them in from the
        /// display.
        /// </summary>
        public void GetMetrics(Util.DisplayMetrics metrics) { }
    }

    public interface IWindowManager
    {
        WindowMetrics CurrentWindowMetrics { get; }
        Display DefaultDisplay { get; }
    }

    public class View
    {
        public Content.Context Context { get; }
        public View(Content.Context context) { Context = context; }
        public Graphics.Drawables.Drawable Background { get; set; }
        public bool ForceDarkAllowed { get; set; } = true;
    }
}

namespace Android.Widget
{
    public class TextView : Views.View
    {
        public TextView(Content.Context context) : base(context) { }
        public string Text { get; set; }
        public Graphics.Color TextColor { get; private set; }
        public void SetTextColor(Graphics.Color color) => TextColor = color;
    }

    public class EditText : TextView
    {
        public EditText(Content.Context context) : base(context) { }
    }
}

namespace Android.Content
{
    public class Intent
    {
        public string Package { get; set; }
    }

    public class Context
    {
        public virtual Res.Resources Resources { get; } = new Res.Resources();
        public PM.PackageManager PackageManager { get; } = new PM.PackageManager();

        // The app's own folder: DALRABEX_DATA, else a folder under the user's local data.
        public static string FilesDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DALRABEX_DATA");
                if (string.IsNullOrEmpty(dir))
                    dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dalrabex");
                System.IO.Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // The other app opens; the host prints which.
        public void StartActivity(Intent intent) => Xamarin.Forms.Platform.Android.AndroidHost.Current.Log("[app] " + intent.Package);

        public Context CreateConfigurationContext(Res.Configuration configuration)
        {
            var c = new Context();
            c.Resources.Configuration.FontScale = configuration.FontScale;
            c.Resources.DisplayMetrics.SetTo(Resources.DisplayMetrics);
            c.Resources.DisplayMetrics.ScaledDensity = configuration.FontScale * Resources.DisplayMetrics.Density;
            return c;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Content.Context
    {
        public static Content.Context Context => Xamarin.Forms.Forms.Context;
    }

    public class Activity : Content.Context, Views.IWindowManager
    {
        public Application Application { get; } = new Application();
        public Views.Window Window { get; } = new Views.Window();
        public Views.IWindowManager WindowManager => this;
        public Views.WindowMetrics CurrentWindowMetrics { get; } = new Views.WindowMetrics();
        public Views.Display DefaultDisplay { get; } = new Views.Display();

        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults) { }

        // The host's part: what Android does to the activity it launches.
        public void PerformCreate(OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
    }
}
