// Stand-in for the WPF Toolkit chart (System.Windows.Controls.DataVisualization.Toolkit), which no
// registry serves here. Plain controls holding the properties the graph window sets; they draw
// no chart.
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
        public object Title { get; set; }
        public Collection<Control> Series { get; } = new Collection<Control>();
        public Collection<Control> Axes { get; } = new Collection<Control>();
    }

    public class DataPointSeries : Control
    {
        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }
        public IEnumerable ItemsSource { get; set; }
    }

    public class LineSeries : DataPointSeries { }

    public class ScatterSeries : DataPointSeries { }

    public class BarSeries : DataPointSeries { }

    public enum AxisOrientation { None, X, Y }

    public class LinearAxis : Control
    {
        public AxisOrientation Orientation { get; set; }
        public object Title { get; set; }
        public bool ShowGridLines { get; set; }
    }
}
