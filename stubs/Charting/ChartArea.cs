// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The plotting area of a chart with its two axes.
    /// </summary>
    public class ChartArea
    {
        /// <summary>
        /// Name of the area.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The horizontal axis.
        /// </summary>
        public Axis AxisX { get; } = new Axis();

        /// <summary>
        /// The vertical axis.
        /// </summary>
        public Axis AxisY { get; } = new Axis();
    }
}
