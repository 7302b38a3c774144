// Stand-in for the chart control (System.Windows.Forms.DataVisualization) for this project: Mono's
// control keeps no chart areas or series, so this one keeps the areas, series and points it is given
// and draws the first series as labelled columns.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class NamedElementCollection<T> : Collection<T> where T : class
    {
        readonly Func<T, string> name;
        internal Action Changed = () => { };
        internal NamedElementCollection(Func<T, string> name) { this.name = name; }
        public T this[string key] => this.FirstOrDefault(x => name(x) == key) ?? throw new KeyNotFoundException();
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class ChartAreaCollection : NamedElementCollection<ChartArea> { internal ChartAreaCollection() : base(a => a.Name) { } }

    public class SeriesCollection : NamedElementCollection<Series> { internal SeriesCollection() : base(s => s.Name) { } }

    public class Axis { public string Title { get; set; } = ""; }

    public class ChartArea
    {
        public ChartArea() { }
        public string Name { get; set; } = "";
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class DataPoint
    {
        public object XValue { get; set; }
        public object[] YValues { get; set; }
        public double Y => YValues.Length == 0 ? 0 : Convert.ToDouble(YValues[0], CultureInfo.InvariantCulture);
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Action Changed = () => { };
        public int AddXY(object xValue, params object[] yValue) { Add(new DataPoint { XValue = xValue, YValues = yValue }); Changed(); return Count - 1; }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class Series
    {
        public Series() { }
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public bool IsValueShownAsLabel { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control
    {
        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ChartAreas.Changed = Series.Changed = Invalidate;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first series is drawn, and always as columns. Only the first area's axis
            // titles are used. The real control draws every series in its own area and chart type.
            Series s = Series.FirstOrDefault();
            if (s == null) return;
            s.Points.Changed = Invalidate;
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(50, 30, Math.Max(Width - 80, 10), Math.Max(Height - 80, 10));
            g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Bottom);
            g.DrawLine(Pens.Black, r.Left, r.Top, r.Left, r.Bottom);
            ChartArea area = ChartAreas.FirstOrDefault();
            if (area != null)
            {
                g.DrawString(area.AxisY.Title, Font, Brushes.Black, 4, 8);
                g.DrawString(area.AxisX.Title, Font, Brushes.Black, r.Left, r.Bottom + 24);
            }
            if (s.Points.Count == 0) return;
            double max = Math.Max(s.Points.Max(p => p.Y), 1);
            float w = (float)r.Width / s.Points.Count;
            for (int i = 0; i < s.Points.Count; i++)
            {
                DataPoint p = s.Points[i];
                float h = (float)(p.Y / max * (r.Height - 20));
                RectangleF bar = new RectangleF(r.Left + i * w + w / 4, r.Bottom - h, w / 2, h);
                g.FillRectangle(Brushes.SteelBlue, bar);
                g.DrawString(Convert.ToString(p.XValue), Font, Brushes.Black, bar.Left, r.Bottom + 4);
                if (s.IsValueShownAsLabel) g.DrawString(Convert.ToString(p.YValues[0], CultureInfo.InvariantCulture), Font, Brushes.Black, bar.Left, bar.Top - 16);
            }
        }
    }
}
