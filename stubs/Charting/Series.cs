// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A named line of points.
    /// </summary>
    public class Series
    {
        /// <summary>
        /// Creates an empty series.
        /// </summary>
        public Series(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Name shown in the legend.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// How the series is drawn.
        /// </summary>
        public SeriesChartType ChartType { get; set; }

        /// <summary>
        /// Width of the line in pixels.
        /// </summary>
        public int BorderWidth { get; set; } = 1;

        /// <summary>
        /// The points, in the order they are joined.
        /// </summary>
        public DataPointCollection Points { get; } = new DataPointCollection();
    }
}
