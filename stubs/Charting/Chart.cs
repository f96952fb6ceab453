// Stand-in for System.Windows.Forms.DataVisualization (the chart control), whose Mono build throws
// NotImplementedException when a series is added. It has only the members that the program uses:
// chart areas, series with a name and a type, and Points.AddY / Clear; it paints each series as a line.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    /// <summary>
    /// Holds only a name; the library's chart area also has axes and layout, none of which exist
    /// here.
    /// </summary>
    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Control Chart;

        public int AddY(double yValue)
        {
            Add(new DataPoint { YValues = new[] { yValue } });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Invalidate();
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class Chart : Control
    {
        static readonly Color[] Palette = { Color.RoyalBlue, Color.ForestGreen, Color.OrangeRed };

        public Chart()
        {
            ChartAreas = new Collection<ChartArea>();
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public Collection<ChartArea> ChartAreas { get; }

        public SeriesCollection Series { get; }

        /// <summary>
        /// Every series is drawn as a line within a single fixed plot, whatever its ChartType or
        /// ChartArea, on one scale taken from all values; the library draws each series by its type
        /// in its own area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(40, 20, Width - 50, Height - 30);
            double[] values = Series.SelectMany(s => s.Points).Select(p => p.YValues[0])
                .Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToArray();
            double low = Math.Min(0, values.DefaultIfEmpty(0).Min());
            double high = Math.Max(low + 1, values.DefaultIfEmpty(0).Max());
            g.DrawRectangle(Pens.Gray, plot);
            g.DrawString(high.ToString("0.##"), Font, Brushes.Black, 2, plot.Top - 6);
            g.DrawString(low.ToString("0.##"), Font, Brushes.Black, 2, plot.Bottom - 12);
            for (int s = 0; s < Series.Count; s++)
            {
                Color color = Palette[s % Palette.Length];
                DataPointCollection points = Series[s].Points;
                PointF? last = null;
                using (Brush brush = new SolidBrush(color))
                    g.DrawString(Series[s].Name, Font, brush, plot.Left + 60 * s, 2);
                using (Pen pen = new Pen(color, 2))
                for (int i = 0; i < points.Count; i++)
                {
                    double v = points[i].YValues[0];
                    if (double.IsNaN(v) || double.IsInfinity(v))
                    {
                        last = null;
                        continue;
                    }
                    PointF p = new PointF(
                        plot.Left + (points.Count == 1 ? 0 : plot.Width * i / (float)(points.Count - 1)),
                        plot.Bottom - (float)((v - low) / (high - low) * plot.Height));
                    if (last.HasValue)
                        g.DrawLine(pen, last.Value, p);
                    else
                        g.DrawEllipse(pen, p.X - 1, p.Y - 1, 2, 2);
                    last = p;
                }
            }
        }
    }
}
