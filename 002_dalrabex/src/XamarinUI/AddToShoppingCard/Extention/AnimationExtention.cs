/*
 * Gives any view a quick tap feedback animation, shrinking it to 80% scale over 50 ms, holding 100
 * ms, then restoring full size.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace XamarinUI.AddToShoppingCard.Extention
{
    public static class AnimationExtention
    {
        public static void SetTapAnimation(this View view)
        {
            view.AnchorX = 0.48;
            view.AnchorY = 0.48;
          // The task is not awaited, so the method returns before the animation finishes and
          // callers cannot wait for it.
          Task.Run(async ()=>
            {
                await view.ScaleTo(0.8, 50, Easing.Linear);
                await Task.Delay(100);
                await view.ScaleTo(1, 50, Easing.Linear);
            });

        }
    }
}
