// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A line chart: each series is drawn through its points, scaled to the axes of the first
    /// chart area, over a grid, with a legend of the series names.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private const int GridSteps = 5;
        private const int LegendWidth = 130;
        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkOrchid, Color.Goldenrod
        };

        /// <summary>
        /// Creates an empty chart on a white background.
        /// </summary>
        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        /// <summary>
        /// The series drawn.
        /// </summary>
        public SeriesCollection Series { get; } = new SeriesCollection();

        /// <summary>
        /// The chart areas; the series are drawn in the first.
        /// </summary>
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();

        /// <summary>
        /// The legends; with one or more the series names are listed.
        /// </summary>
        public Collection<Legend> Legends { get; } = new Collection<Legend>();

        /// <summary>
        /// Nothing to do before the designer's settings.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Nothing to do after the designer's settings.
        /// </summary>
        public void EndInit()
        {
        }

        /// <summary>
        /// Draws the grid with its values, the series and the legend.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            ChartArea area = ChartAreas[0];
            var points = Series.SelectMany(s => s.Points).ToList();
            area.AxisX.GetRange(points.Select(p => (double)p.X), out double minX, out double maxX);
            area.AxisY.GetRange(points.Select(p => (double)p.Y), out double minY, out double maxY);
            int legendWidth = Legends.Count > 0 ? LegendWidth : 0;
            var plot = new Rectangle(50, 10, Math.Max(1, Width - 70 - legendWidth), Math.Max(1, Height - 40));
            Func<double, float> toX = x => (float)(plot.Left + (x - minX) / (maxX - minX) * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - minY) / (maxY - minY) * plot.Height);

            using (var xGrid = new Pen(area.AxisX.MajorGrid.LineColor))
            using (var yGrid = new Pen(area.AxisY.MajorGrid.LineColor))
            {
                for (int i = 0; i <= GridSteps; i++)
                {
                    double x = minX + (maxX - minX) * i / GridSteps;
                    double y = minY + (maxY - minY) * i / GridSteps;
                    g.DrawLine(xGrid, toX(x), plot.Top, toX(x), plot.Bottom);
                    g.DrawLine(yGrid, plot.Left, toY(y), plot.Right, toY(y));
                    g.DrawString(x.ToString("0.##"), Font, Brushes.Black, toX(x) - 10, plot.Bottom + 4);
                    g.DrawString(y.ToString("0.##"), Font, Brushes.Black, 2, toY(y) - 7);
                }
            }
            g.DrawRectangle(Pens.Black, plot);

            for (int s = 0; s < Series.Count; s++)
            {
                Color color = Palette[s % Palette.Length];
                PointF[] line = Series[s].Points.Select(p => new PointF(toX(p.X), toY(p.Y))).ToArray();
                using (var pen = new Pen(color, Series[s].BorderWidth))
                {
                    if (line.Length > 1)
                    {
                        g.DrawLines(pen, line);
                    }
                    else if (line.Length == 1)
                    {
                        g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                    }
                    if (legendWidth > 0)
                    {
                        int top = plot.Top + 20 * s;
                        g.DrawLine(pen, plot.Right + 10, top + 7, plot.Right + 30, top + 7);
                        g.DrawString(Series[s].Name, Font, Brushes.Black, plot.Right + 35, top);
                    }
                }
            }
        }
    }
}
