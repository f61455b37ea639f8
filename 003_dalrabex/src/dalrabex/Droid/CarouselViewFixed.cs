/*
 * Registers a replacement Android renderer for every CarouselView that keeps Position and
 * CurrentItem consistent when the items source changes. When the adapter is rebuilt and the
 * current item is not in the new source, both are cleared before the base renderer builds the
 * adapter. Later property changes are then filtered: a negative Position is pulled back to 0, and
 * a null CurrentItem is not passed to the base renderer. FindIndex finds the item whether or not
 * the source is an IList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Internals;

[assembly: ExportRenderer(typeof(CarouselView), typeof(dalrabex.Droid.CarouselViewFixed))]
namespace dalrabex.Droid
{
    public class CarouselViewFixed : CarouselViewRenderer
    {
        protected override void UpdateAdapter()
        {
            // A current item that is missing from the new source makes FindIndex return -1, so the
            // carousel would otherwise point at a stale item.
            if (Carousel.ItemsSource != null && Carousel.CurrentItem != null && Carousel.ItemsSource.FindIndex(Carousel.CurrentItem) < 0)
            {
                Carousel.SetValueCore(CarouselView.CurrentItemProperty, null, SetValueFlags.None);
                Carousel.SetValueCore(CarouselView.PositionProperty, -1, SetValueFlags.None);
            }

            base.UpdateAdapter();
        }


        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs changedProperty)
        {
            if (changedProperty.PropertyName == "Position")
            {
                // Negative positions, such as the -1 set in UpdateAdapter, are reset to 0, and the
                // base renderer never sees the negative value.
                if (Carousel.Position < 0)
                {
                    Carousel.SetValueCore(CarouselView.PositionProperty, 0, SetValueFlags.None);
                    return;
                }
             
            }
            else if (changedProperty.PropertyName == "CurrentItem")
            {
                if (Carousel.CurrentItem == null)
                {
            
                    return;
                }
                
            }

            base.OnElementPropertyChanged(sender, changedProperty);

        }

        public CarouselViewFixed(Context context) : base(context)
        {
        }
    }

    static class EXT
    {
        /// <summary>
        /// Uses IList.IndexOf when the source supports it. Otherwise it walks the sequence and
        /// compares object references with ==, so searching for c in a, b, c yields 2, and a value
        /// that is absent yields -1.
        /// </summary>
        public static int FindIndex(this IEnumerable collection, object value)
        {
            IList list = collection as IList;
            if (list != null)
            {
                return list.IndexOf(value);
            }
            else
            {
                int num = 0;
                foreach (object obj in collection)
                {
                    if (obj == value)
                    {
                        return num;
                    }

                    num++;
                }
                return -1;
            }
        }
    }
}
