/*
 * Replaces the default background of every Xamarin.Forms Editor on Android with a GradientDrawable
 * that has a corner radius of 5 pixels and a stroke 2 pixels wide. The drawable is built in
 * OnElementChanged, after the base renderer has run.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using dalrabex.Droid;
using dalrabex.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Editor), typeof(CostumEditorRender))]
namespace dalrabex.Droid
{
    internal class CostumEditorRender : EditorRenderer
    {
        public CostumEditorRender(Context context) : base(context)
        {
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
          
            base.OnElementChanged(e);
            // Control stays null until the native view exists, so the background can only be
            // replaced after that point.
            if (Control != null)
            {
                GradientDrawable gd = new GradientDrawable();
                gd.SetCornerRadius(5);
#pragma warning disable CS0618 // O tipo ou membro é obsoleto
                // This call resolves to an obsolete overload, and the warning is silenced only
                // around it.
                gd.SetStroke(2, null);
#pragma warning restore CS0618 // O tipo ou membro é obsoleto
                Control.Background = gd;
            }
        }
       

    }
}
