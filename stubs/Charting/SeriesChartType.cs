// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// How a series is drawn; only lines are drawn here.
    /// </summary>
    public enum SeriesChartType
    {
        /// <summary>
        /// A line through the points.
        /// </summary>
        Line
    }
}
