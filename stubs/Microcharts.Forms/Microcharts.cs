// Stand-in for Microcharts (+ .Forms): it holds the chart entries the app computes and draws nothing.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float? value) { Value = value; }
        public float? Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public string Color { get; set; }
    }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; }
    }

    public class DonutChart : Chart
    {
    }
}

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty = BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView));
        public Chart Chart { get => (Chart)GetValue(ChartProperty); set => SetValue(ChartProperty, value); }
    }
}

// The Android head imports this namespace and uses none of it; the Android view draws the same chart.
namespace Microcharts.Droid
{
    public class ChartView
    {
        public Chart Chart { get; set; }
    }
}
