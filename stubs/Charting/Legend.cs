// Stand-in for the framework's chart under Mono, whose Chart.BeginInit throws NotImplementedException.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A legend: the chart lists the series names in their colours when it has one.
    /// </summary>
    public class Legend
    {
        /// <summary>
        /// Name of the legend.
        /// </summary>
        public string Name { get; set; }
    }
}
